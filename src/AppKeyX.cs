/*
 * Declares managed bindings to functions exported by the native library AppKeyX.dll, one static
 * extern method per wrapper class. No method has a managed body: each call crosses straight into
 * native code through platform invoke. The runtime loads the library on the first call to any of
 * them and resolves each export by its EntryPoint name on first use. The signatures take four
 * shapes: no arguments and no result, one Int32 to Int32, two Int32 to Int32, and two Int32 to
 * Boolean. No managed state is kept, so any ordering between calls is up to the native library.
 */
using System;
using System.Runtime.InteropServices;
using System.Net.NetworkInformation;
using System.Security.Cryptography;

/// <summary>
/// The class only carries the static extern and has no fields or constructor logic, so nothing has
/// to be instantiated before calling the method.
/// </summary>
public class vaqzhkoiw {
/// <summary>
/// EntryPoint is spelled out, so the export is found by that exact name and renaming the C# method
/// would not change which function is bound. StdCall has to match how the export was built: in
/// 32-bit processes a mismatch unbalances the stack, while 64-bit Windows has a single convention
/// and ignores it. SetLastError is left false, so Marshal.GetLastWin32Error says nothing about
/// these calls.
/// </summary>
[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint = "crbsajeah", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
public static extern void crbsajeah ();
} 
public class vbvewajeo {
/// <summary>
/// Both arguments and the result are blittable 32-bit signed integers, copied by value with no
/// marshaling conversion. x is the first native parameter and y the second, so swapping them at a
/// call site changes the call.
/// </summary>
[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint = "xjjpcahuf", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
public static extern Int32 xjjpcahuf (Int32 x, Int32 y);
} 
public class vjrxixjrs {
/// <summary>
/// A void, parameterless export gives the managed side no way to see whether its work succeeded.
/// Only binding problems surface, as DllNotFoundException when the library cannot be loaded or
/// EntryPointNotFoundException when this name is not exported, and both are thrown at the call
/// rather than at startup.
/// </summary>
[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint = "eqylgxjfy", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
public static extern void eqylgxjfy ();
} 
public class vnybuhktf {
[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint = "fielypnqn", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
public static extern void fielypnqn ();
} 
public class voalpkdmw {
[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint = "xpsvzfeng", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
public static extern void xpsvzfeng ();
} 
public class vpdibdfmk {
[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint = "yoalqjwep", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
public static extern void yoalqjwep ();
} 
public class vpnvhxyjy {
/// <summary>
/// The result is whatever 32-bit value the native function returns, read as signed, so a native
/// unsigned value above 2147483647 arrives here negative; for example, 0xFFFFFFFF comes back as -1.
/// </summary>
[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint = "xgigdsezk", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
public static extern Int32 xgigdsezk (Int32 x);
} 
public class vsabessao {
[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint = "pinbhzjnx", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
public static extern Int32 pinbhzjnx (Int32 x);
} 
public class vvgzcdvuw {
[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint = "ayfzkyyzp", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
public static extern void ayfzkyyzp ();
} 
public class vwegasvoz {
[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint = "mtpjuzpck", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
public static extern Int32 mtpjuzpck (Int32 x);
} 
public class vymebawbs {
[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint = "tfeshxlni", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
public static extern Int32 tfeshxlni (Int32 x);
} 
public class vzcmlkobp {
/// <summary>
/// This has the same two-argument integer shape as the binding in vbvewajeo, but the two are
/// separate exports, so they are not interchangeable even though the signatures match.
/// </summary>
[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint = "ipkfffyus", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
public static extern Int32 ipkfffyus (Int32 x, Int32 y);
} 
public class vzctcqygi {
[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint = "fbswqwork", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
public static extern Int32 fbswqwork (Int32 x);
} 
public class vzkseilpc {
[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint = "qmiidvaao", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
public static extern void qmiidvaao ();
} 
public class wcpspxugn {
[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint = "ivpcqmowl", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
public static extern void ivpcqmowl ();
} 
public class whzzjuxqg {
[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint = "lwqakojyc", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
public static extern Int32 lwqakojyc (Int32 x);
} 
public class wpmmrmtzp {
[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint = "nifssasjt", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
public static extern void nifssasjt ();
} 
public class wsetlokwc {
[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint = "ycevuwuzx", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
public static extern Int32 ycevuwuzx (Int32 x);
} 
public class wyympbtjn {
[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint = "vubmqhvmw", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
public static extern void vubmqhvmw ();
} 
public class wzzyrgmmz {
/// <summary>
/// x goes in as a 32-bit signed value, so a C# long needs an explicit cast first, and an unchecked
/// cast drops the high bits; for instance, 4294967296L becomes 0.
/// </summary>
[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint = "evoggrnms", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
public static extern Int32 evoggrnms (Int32 x);
} 
public class xapeukzle {
[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint = "fjyofrazq", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
public static extern void fjyofrazq ();
} 
public class xdgeowhfl {
[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint = "jkaqnveft", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
public static extern Int32 jkaqnveft (Int32 x);
} 
public class xdrrzwwia {
[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint = "xjdslnili", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
public static extern void xjdslnili ();
} 
public class xeyntlekc {
[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint = "xidvhabkp", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
public static extern Int32 xidvhabkp (Int32 x);
} 
public class ybjyfsxvj {
[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint = "soirotqrw", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
public static extern Int32 soirotqrw (Int32 x);
} 
public class yfqdoupsb {
/// <summary>
/// Without a MarshalAs attribute the Boolean result is marshaled as a 4-byte Win32 BOOL, so zero
/// becomes false and any nonzero value, such as 1 or -1, becomes true. The native export therefore
/// has to return a full 32-bit value for the result to be read correctly.
/// </summary>
[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint = "bwkmqrrlw", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
public static extern Boolean bwkmqrrlw (Int32 x, Int32 y);
} 
public class ygtlissva {
[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint = "coetgspau", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
public static extern Int32 coetgspau (Int32 x);
} 
public class ykcndzuzj {
[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint = "kudzhoibe", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
public static extern Int32 kudzhoibe (Int32 x);
} 
public class ypfozjagq {
[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint = "zxqudsvis", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
public static extern Int32 zxqudsvis (Int32 x);
} 
public class yptghjfhg {
[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint = "cayauceqa", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
public static extern Int32 cayauceqa (Int32 x);
} 
public class yqsjjmwcj {
[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint = "jgahqudth", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
public static extern Int32 jgahqudth (Int32 x);
} 
public class ytbxanikz {
[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint = "jjcwbejoz", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
public static extern Int32 jjcwbejoz (Int32 x);
} 
public class ytsgujnjf {
[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint = "iwhuxvmyb", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
public static extern Int32 iwhuxvmyb (Int32 x);
} 
public class yznkyrhxo {
/// <summary>
/// The library name has no directory, so Windows finds it through its usual DLL search order,
/// starting with the application's folder. The file must also match the process bitness, otherwise
/// loading fails with BadImageFormatException.
/// </summary>
[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint = "unrwlsyza", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
public static extern void unrwlsyza ();
} 
public class zjnvdvwuc {
[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint = "vmvadbgzz", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
public static extern Int32 vmvadbgzz (Int32 x);
} 
public class zkiokodxp {
[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint = "fyzakfbcz", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
public static extern void fyzakfbcz ();
} 
public class zkjfqgeql {
[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint = "xxbxdlgxb", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
public static extern void xxbxdlgxb ();
} 
public class zmdjnygvs {
[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint = "zenthesde", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
public static extern void zenthesde ();
} 
public class zncolakzc {
[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint = "uyxyshhda", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
public static extern Int32 uyxyshhda (Int32 x);
} 
public class zooihptfx {
/// <summary>
/// The runtime does not serialize calls through these bindings, so calls made from several threads
/// at once reach the native function concurrently. Any locking its internal state needs has to come
/// from the DLL or from the callers.
/// </summary>
[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint = "jfavazaqv", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
public static extern Int32 jfavazaqv (Int32 x);
} 
public class zooulscnu {
[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint = "oxlrripkr", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
public static extern Int32 oxlrripkr (Int32 x);
} 
public class zrdelbchs {
[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint = "xemmqopiq", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
public static extern Int32 xemmqopiq (Int32 x);
} 
public class zrnuubnfo {
[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint = "hruzatmcl", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
public static extern Int32 hruzatmcl (Int32 x);
} 
public class zsfggsebh {
[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint = "ivebcqhpr", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
public static extern void ivebcqhpr ();
} 
public class ztlgmfqzt {
[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint = "dadjpqgpa", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
public static extern Int32 dadjpqgpa (Int32 x);
} 
public class zzaljqypb {
/// <summary>
/// Once loaded, AppKeyX.dll stays in the process for its lifetime. Later calls through this or any
/// other binding in this file reuse the same loaded module and whatever native state it holds.
/// </summary>
[System.Runtime.InteropServices.DllImport("AppKeyX.dll", EntryPoint = "zoqjpvjea", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
public static extern Int32 zoqjpvjea (Int32 x);
} 
