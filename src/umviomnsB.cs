using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Runtime;

public class ekcsdksna
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="fryoetvwu")]
	public static extern bool fryoetvwu (int x, int y);
}
public class elaecckcb
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="mkheyhxby")]
	public static extern int mkheyhxby (int x);
}
public class enyrqfxnx
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="wtdszdmay")]
	public static extern int wtdszdmay (int x);
}
public class epxjnjdqt
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="sqlvfuata")]
	public static extern void sqlvfuata ();
}
public class errgofazi
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="ezuqrekrt")]
	public static extern void ezuqrekrt ();
}
public class esjojioes
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="drydkpvya")]
	public static extern void drydkpvya ();
}
public class fatnznvct
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="bnqkvloln")]
	public static extern void bnqkvloln ();
}
public class fdyzikats
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="vadcbgeup")]
	public static extern int vadcbgeup (int x);
}
public class fjcgwoszf
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="fhuxbfaga")]
	public static extern int fhuxbfaga (int x);
}
public class fkcuyphid
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="iqrplkqgt")]
	public static extern int iqrplkqgt (int x);
}
public class foxpfxckn
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="wutaiopsh")]
	public static extern void wutaiopsh ();
}
public class gbyhyfvfp
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="jqasqtees")]
	public static extern int jqasqtees (int x);
}
public class gegohrhmu
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="tqzpdwrxj")]
	public static extern int tqzpdwrxj (int x);
}
public class gfcnqaokf
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="deaucldry")]
	public static extern void deaucldry ();
}
public class gwcxaoohe
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="uspwrozcm")]
	public static extern int uspwrozcm (int x);
}
public class gwppfjxyr
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="bnuzfsvbs")]
	public static extern int bnuzfsvbs (int x);
}
public class gyhfhztis
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="akbhrjovg")]
	public static extern int akbhrjovg (int x);
}
public class hehpvyadq
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="tdtsddlfc")]
	public static extern int tdtsddlfc (int x);
}
public class hkyczvsil
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="oszobgsjq")]
	public static extern int oszobgsjq (int x);
}
public class hndugjphd
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="qtecqtrso")]
	public static extern int qtecqtrso (int x);
}
public class hsvvmtjgq
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="rymmcbovt")]
	public static extern void rymmcbovt ();
}
public class htxtbqrpb
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="xomkorlwh")]
	public static extern int xomkorlwh (int x);
}
public class hyiavaemj
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="pznmsyvad")]
	public static extern void pznmsyvad ();
}
public class iagzqmkzi
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="inkcqwfpq")]
	public static extern int inkcqwfpq (int x);
}
public class iazawbref
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="rmfciayff")]
	public static extern int rmfciayff (int x);
}
public class ibntngvze
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="jackjundl")]
	public static extern void jackjundl ();
}
public class idpfxozoa
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="teazfctbz")]
	public static extern int teazfctbz (int x);
}
public class imrakrpmo
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="qvtpewkse")]
	public static extern int qvtpewkse (int x);
}
public class iprhqgkqx
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="cbmybavew")]
	public static extern void cbmybavew ();
}
public class iraoqpexb
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="qhuvonmxn")]
	public static extern int qhuvonmxn (int x);
}
public class irmqembrm
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="cswljheyi")]
	public static extern void cswljheyi ();
}
public class ishhkkcaz
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="lhltnukbr")]
	public static extern int lhltnukbr (int x);
}
public class iupgjntqt
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="jefbrghqi")]
	public static extern int jefbrghqi (int x);
}
public class iuxqnzium
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="qjseinirz")]
	public static extern void qjseinirz ();
}
public class iwqzrojqd
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="czlovwejj")]
	public static extern void czlovwejj ();
}
public class izbxljrzh
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="yxelzzczv")]
	public static extern void yxelzzczv ();
}
public class jfaxoowix
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="tktxquljn")]
	public static extern void tktxquljn ();
}
public class jfiihmnnn
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="jokvxiwdo")]
	public static extern void jokvxiwdo ();
}
public class jguvqkejs
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="osasavvfd")]
	public static extern bool osasavvfd (int x, int y);
}
public class juhukpkjw
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="izseusfro")]
	public static extern void izseusfro ();
}
public class junpqpovm
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="chyicbmao")]
	public static extern int chyicbmao (int x);
}
public class jxsdbyehp
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="ogsokovqt")]
	public static extern int ogsokovqt (int x);
}
public class jzrqxtpmm
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="xpmiqqtkw")]
	public static extern void xpmiqqtkw ();
}
public class keteddzii
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="dznexcnda")]
	public static extern bool dznexcnda (int x, int y);
}
public class kmfnqqauy
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="edkuklpgq")]
	public static extern int edkuklpgq (int x);
}
public class kngnayqka
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="icaolijmn")]
	public static extern int icaolijmn (int x);
}
public class krepwdiok
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="khiosmdhq")]
	public static extern void khiosmdhq ();
}
public class kwdepctcq
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="buqiowzgc")]
	public static extern int buqiowzgc (int x);
}
public class kyjfgoyjg
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="tofoazdpp")]
	public static extern void tofoazdpp ();
}
public class kyjqahcxr
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="bunvpyxug")]
	public static extern void bunvpyxug ();
}
public class kyvptfofd
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="tufzcbkyg")]
	public static extern int tufzcbkyg (int x);
}
public class laqfajaig
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="wxeacymuk")]
	public static extern int wxeacymuk (int x);
}
public class lbjcdxwky
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="iojbmeisp")]
	public static extern int iojbmeisp (int x);
}
public class lciewxznk
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="rfzwiumym")]
	public static extern void rfzwiumym ();
}
public class lickqikkb
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="rxjojqfgm")]
	public static extern int rxjojqfgm (int x);
}
public class lifblecri
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="bjrwvwquk")]
	public static extern void bjrwvwquk ();
}
public class lkuufbgcw
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="rkqvqqfqq")]
	public static extern int rkqvqqfqq (int x);
}
public class lofnaqyri
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="wzbkwtuov")]
	public static extern int wzbkwtuov (int x);
}
public class lpswvmegv
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="dyigjmirz")]
	public static extern void dyigjmirz ();
}
public class lxmaymwbv
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="raincmask")]
	public static extern void raincmask ();
}
public class meryshpus
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="qtgevcvhy")]
	public static extern int qtgevcvhy (int x);
}
public class mgckxevhy
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="jsufhoiay")]
	public static extern int jsufhoiay (int x, int y);
}
public class mgpbjmkqz
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="sbcmgpbyn")]
	public static extern int sbcmgpbyn (int x);
}
public class moddsyrvu
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="udismjcib")]
	public static extern void udismjcib ();
}
public class myugogojf
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="cjsbwnqxs")]
	public static extern int cjsbwnqxs (int x);
}
public class niyaddrse
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="jcewayvfi")]
	public static extern void jcewayvfi ();
}
public class njvoryuei
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="wwcxrviah")]
	public static extern void wwcxrviah ();
}
public class nmfwefmoy
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="jcuryqrdg")]
	public static extern int jcuryqrdg (int x);
}
public class nmsvoutmz
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="mpcauaset")]
	public static extern int mpcauaset (int x);
}
public class notoqzzpp
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="qlolualcf")]
	public static extern void qlolualcf ();
}
public class npshqgdiq
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="qerpbwpkb")]
	public static extern int qerpbwpkb (int x);
}
public class npzudocoz
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="xugfvkhlc")]
	public static extern int xugfvkhlc (int x);
}
public class nsaihxsru
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="rzgydomfz")]
	public static extern void rzgydomfz ();
}
public class nvduehyys
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="fswigbnwv")]
	public static extern void fswigbnwv ();
}
public class ofzpvxulh
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="ygallpfnl")]
	public static extern void ygallpfnl ();
}
public class ojdzsvdcz
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="aysxhdxrt")]
	public static extern int aysxhdxrt (int x);
}
public class omxtfviet
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="saizsjddg")]
	public static extern void saizsjddg ();
}
public class opcrgkgyv
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="xtzdsstdo")]
	public static extern void xtzdsstdo ();
}
public class oummzsjoq
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="rfmdjyhmx")]
	public static extern void rfmdjyhmx ();
}
public class pburjniky
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="bxkfjlhhi")]
	public static extern void bxkfjlhhi ();
}
public class pminguudz
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="gckpmwovb")]
	public static extern int gckpmwovb (int x);
}
public class psmrbqwpz
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="byzaavckr")]
	public static extern void byzaavckr ();
}
public class pxwutykyn
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="nqxfypvdc")]
	public static extern int nqxfypvdc (int x);
}
public class pytdnaxrh
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="bstagbpio")]
	public static extern int bstagbpio (int x);
}
public class qfyfntgfu
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="xkkfunapm")]
	public static extern void xkkfunapm ();
}
public class qkwryqitl
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="qfczaleax")]
	public static extern int qfczaleax (int x);
}
public class qqmdtofun
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="vvtcmzazb")]
	public static extern int vvtcmzazb (int x);
}
public class qrbkhswxc
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="nnvkfffoj")]
	public static extern int nnvkfffoj (int x);
}
public class rdzwxicbw
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="umugazkpx")]
	public static extern void umugazkpx ();
}
public class rgbzdlglu
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="wqeawviae")]
	public static extern int wqeawviae (int x);
}
public class rgevveyxo
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="nnodjwwnm")]
	public static extern int nnodjwwnm (int x);
}
public class rmwmzeytt
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="kbmvfdysg")]
	public static extern int kbmvfdysg (int x);
}
public class rqvkowook
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="dmbqrrmku")]
	public static extern void dmbqrrmku ();
}
public class rtqjlhenw
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="yrfexynqr")]
	public static extern void yrfexynqr ();
}
public class rykqojrez
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="hpftnsmwm")]
	public static extern int hpftnsmwm (int x);
}
public class rytkzkahk
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="kzbkicogf")]
	public static extern int kzbkicogf (int x);
}
public class sarwjaqrf
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="ggeueaxrf")]
	public static extern void ggeueaxrf ();
}
public class sfsacilki
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="dduvowofx")]
	public static extern void dduvowofx ();
}
public class shbqzqosw
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="ftfwgcxdk")]
	public static extern int ftfwgcxdk (int x);
}
public class slqfflxmz
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="xigtujdeo")]
	public static extern void xigtujdeo ();
}
public class snrktospe
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="hfrhdpcnj")]
	public static extern int hfrhdpcnj (int x);
}
public class ssqzsofuk
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="mquysorht")]
	public static extern void mquysorht ();
}
public class swsxnpjdm
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="nfsldpeye")]
	public static extern void nfsldpeye ();
}
public class taxrfowvq
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="edlkivcug")]
	public static extern void edlkivcug ();
}
public class tqgeethxt
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="qmoqubggu")]
	public static extern int qmoqubggu (int x);
}
public class tqgejjmpo
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="uvukbzsbq")]
	public static extern int uvukbzsbq (int x, int y);
}
public class trogghziu
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="vivbivcuf")]
	public static extern int vivbivcuf (int x);
}
public class ttrcocyxm
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="eyqkfoygr")]
	public static extern void eyqkfoygr ();
}
public class ttzgdebbm
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="pmerwxdqx")]
	public static extern int pmerwxdqx (int x);
}
public class twphkqrjj
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="ufsijbety")]
	public static extern int ufsijbety (int x);
}
public class twpoftxum
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="oambgdnbn")]
	public static extern void oambgdnbn ();
}
public class tzebzdypv
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="gsouhrxnu")]
	public static extern int gsouhrxnu (int x, int y);
}
public class uemjiagsk
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="cmzfooipq")]
	public static extern void cmzfooipq ();
}
public class uigeejoyx
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="kcujcruas")]
	public static extern int kcujcruas (int x);
}
public class uikqrnebe
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="ugzaslmyv")]
	public static extern void ugzaslmyv ();
}
public class unkpijqta
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="azncfocmn")]
	public static extern int azncfocmn (int x);
}
public class usnelswvk
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="dwdqavfbv")]
	public static extern void dwdqavfbv ();
}
public class usyfqvtun
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="hjcfynouq")]
	public static extern int hjcfynouq (int x);
}
public class uuwxrmrjp
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="xduvcsgqn")]
	public static extern int xduvcsgqn (int x);
}
public class uyszjtayn
{
	[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint="alyiyunsk")]
	public static extern void alyiyunsk ();
}
