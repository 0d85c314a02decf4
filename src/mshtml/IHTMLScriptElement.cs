/*
 * Declares the COM script-element interface, called by vtable slot, exposing only its text as a
 * BSTR property.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace mshtml {
  [ComImport, Guid("3050F28B-98B5-11CF-BB82-00AA00BDCE0B"), TypeIdentifier]
  public interface IHTMLScriptElement {
    /// <summary>
    /// Reserves six vtable slots ahead of text.
    /// </summary>
    [SpecialName]
    void _VtblGap1_6();
    [DispId(1006)]
    string text {
      [MethodImpl(MethodImplOptions.InternalCall), DispId(1006)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall), DispId(1006)]
      [param: In, MarshalAs(UnmanagedType.BStr)]
      set;
    }
  }
}
