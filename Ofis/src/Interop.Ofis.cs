/*
 * Declares the .NET side of a COM control whose members take and return template strings, image
 * files, card data and light states: a dual interface of its methods, the coclass interface that
 * lets new OfisMain() create the object, a runtime-backed class that forwards each call to the
 * registered COM object, and four enums from its type library. Nothing here runs logic of its own;
 * the CLR marshals every call to the native object, strings as BSTRs and object values as
 * VARIANTs. This only works while the COM class under OfisMainClass's Guid is registered, and
 * every signature, dispatch id and member order must keep matching that type library.
 */
namespace Ofis
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    using stdole;

    /// <summary>
    /// TypeLibType 0x1040 combines the FDispatchable and FDual flags, so the CLR calls these
    /// members through the vtable: their order here must match the native interface slot by slot,
    /// and moving or inserting one would send calls to the wrong native method. A failed HRESULT
    /// from any member surfaces as a COMException, while a false or int result is the native
    /// method's own answer.
    /// </summary>
    [ComImport, Guid("0CF5416E-6EE3-427E-AE08-C86A91570417"), TypeLibType(0x1040)]
    public interface IOfisMain
    {
        /// <summary>
        /// Dispatch id -512 is the standard DISPID_FONT, shared by all three Font accessors;
        /// SpecialName marks them as property accessors, and get_Font returns the current font as
        /// an IFontDisp.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-512), SpecialName]
        [return: MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IFontDisp")]
        IFontDisp get_Font();
        /// <summary>
        /// let_Font is the by-value put (propput) of Font, while set_Font below is the by-reference
        /// put (propputref) that passes a ref to the caller's IFontDisp.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-512), SpecialName]
        void let_Font([In, MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IFontDisp")] IFontDisp Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-512), SpecialName]
        void set_Font([In, MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IFontDisp")] ref IFontDisp Value);
        /// <summary>
        /// Register, Verify and GetVerTemplate take no arguments and report only a bool, which COM
        /// interop marshals as VARIANT_BOOL; their dispatch ids are not in source order, which is
        /// fine because dispatch ids and vtable slots are independent.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x12)]
        bool Register();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10)]
        bool Verify();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(20)]
        bool GetVerTemplate();
        /// <summary>
        /// The int is passed by value; the template comes back as a BSTR that the marshaler copies
        /// into a managed string and frees.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1b)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetRegFingerTemplate([In] int AFingerOrder);
        /// <summary>
        /// MarshalAs Struct on an object return means a VARIANT, so the value arrives as whatever
        /// managed type matches its variant type, a SAFEARRAY becoming an array for instance, and
        /// callers must check its runtime type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1c)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object CompressTemplate([In, MarshalAs(UnmanagedType.BStr)] string ATemplate);
        [DispId(0x1d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetVerFingerTemplate([In] int AFingerOrder);
        /// <summary>
        /// Returns a raw int from the native method rather than a success flag; its values are
        /// passed through unchanged.
        /// </summary>
        [DispId(0xd4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int InitSensor();
        [DispId(0xd7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool SetLanguageFile([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        /// <summary>
        /// Both templates go in as BSTRs in the order shown; swapping the two arguments would still
        /// compile, and the bool result is the native method's decision.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x16)]
        bool MatchFinger([In, MarshalAs(UnmanagedType.BStr)] string ARegTemplate, [MarshalAs(UnmanagedType.BStr), In] string AVerTemplate);
        /// <summary>
        /// DecodeTemplate and EncodeTemplate are a matched pair by signature: one turns a BSTR into
        /// a VARIANT, the other takes a VARIANT back to a BSTR.
        /// </summary>
        [DispId(0x22), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object DecodeTemplate([MarshalAs(UnmanagedType.BStr), In] string ATemplate);
        [DispId(0x23), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string EncodeTemplate([In, MarshalAs(UnmanagedType.Struct)] object ATemplate);
        /// <summary>
        /// The file name is passed through unchanged as a BSTR, and the bool is the only result the
        /// method gives.
        /// </summary>
        [DispId(0xd9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool SaveFingerTemplateAsJPG([MarshalAs(UnmanagedType.BStr), In] string FileName);
        /// <summary>
        /// The file name travels with a plain int dpi; the two FromFile methods below take the same
        /// pair.
        /// </summary>
        [DispId(0xda), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool AddImageFile([In, MarshalAs(UnmanagedType.BStr)] string AFileName, [In] int dpi);
        [DispId(0xdb), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool SaveFingerTemplateAsBMP([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        /// <summary>
        /// Takes no arguments, so any string it returns comes from state held by the native object.
        /// </summary>
        [DispId(220), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTemplateString();
        /// <summary>
        /// Encrypt and Decrypt each take the template and the key as two BSTRs and return a BSTR;
        /// the key is marshaled like any other string argument.
        /// </summary>
        [DispId(0xde), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Encrypt([MarshalAs(UnmanagedType.BStr), In] string ATemplate, [In, MarshalAs(UnmanagedType.BStr)] string Key);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xdf)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Decrypt([In, MarshalAs(UnmanagedType.BStr)] string ATemplate, [MarshalAs(UnmanagedType.BStr), In] string Key);
        /// <summary>
        /// Same file name and dpi pair as AddImageFile, but the result comes back as a string
        /// instead of a bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xe1)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetRegTemplateFromFile([MarshalAs(UnmanagedType.BStr), In] string AFileName, [In] int dpi);
        [DispId(0xe2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetVerTemplateFromFile([MarshalAs(UnmanagedType.BStr), In] string AFileName, [In] int dpi);
        /// <summary>
        /// The int and bool are passed by value, the bool as VARIANT_BOOL, and the int result is
        /// handed back unchanged.
        /// </summary>
        [DispId(0xe3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int WriteTemplateToCard([MarshalAs(UnmanagedType.BStr), In] string ARegTemplate, [In] int iUserID, [In] bool bChangePwd);
        /// <summary>
        /// PlayGreenLight and PlayRedLight each take one bool and return a raw int from the native
        /// method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xe4)]
        int PlayGreenLight([In] bool bValue);
        [DispId(0xe5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int PlayRedLight([In] bool bValue);
        /// <summary>
        /// The six key values travel as six separate int arguments in the order given;
        /// SetNew6FPCardKey below has the same shape.
        /// </summary>
        [DispId(0xe7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool Set6FPCardKey([In] int AKey1, [In] int AKey2, [In] int AKey3, [In] int AKey4, [In] int AKey5, [In] int AKey6);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xe8)]
        bool SetNew6FPCardKey([In] int ANKey1, [In] int ANKey2, [In] int ANKey3, [In] int ANKey4, [In] int ANKey5, [In] int ANKey6);
        /// <summary>
        /// Like every member here, this one owns a fixed vtable slot after the previous ones, so a
        /// new member belongs only where the native interface places it.
        /// </summary>
        [DispId(230), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int EmptyMFCard();
    }

    /// <summary>
    /// Coclass interface of the sensor control: it carries IOfisMain's Guid and names OfisMainClass
    /// as its coclass, so that a program writes new OfisMain() and gets the registered object.
    /// </summary>
    [ComImport, Guid("0CF5416E-6EE3-427E-AE08-C86A91570417"), CoClass(typeof(OfisMainClass))]
    public interface OfisMain : IOfisMain, IAFXOnlineMainEvents_Event
    {
    }

    /// <summary>
    /// Event interface of the control's source interface IAFXOnlineMainEvents. It stays empty, since
    /// no event of the control is used.
    /// </summary>
    [ComVisible(false), TypeLibType(0x10)]
    public interface IAFXOnlineMainEvents_Event
    {
    }

    /// <summary>
    /// The Guid is the CLSID that new OfisMain() activates. TypeLibType 0x22 sets FCanCreate and
    /// FControl, and ClassInterface None keeps the CLR from generating a class interface, so
    /// callers reach the object through IOfisMain. ComSourceInterfaces names the event source
    /// interface in a string that ends in a double null.
    /// </summary>
    [ComImport, Guid("E9A5302A-F08E-4929-9717-79CDC84F2490"), ComSourceInterfaces("Ofis.IAFXOnlineMainEvents\0\0"), TypeLibType(0x22), ClassInterface(ClassInterfaceType.None)]
    public class OfisMainClass : IOfisMain, OfisMain, IAFXOnlineMainEvents_Event
    {
        /// <summary>
        /// Each extern member has no body: InternalCall with the Runtime code type tells the CLR to
        /// forward the call to the wrapped COM object through the matching IOfisMain slot, so its
        /// attributes must stay identical to the interface's.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-512), SpecialName]
        [return: MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IFontDisp")]
        public virtual extern IFontDisp get_Font();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-512), SpecialName]
        public virtual extern void let_Font([MarshalAs(UnmanagedType.Interface), In, ComAliasName("stdole.IFontDisp")] IFontDisp Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-512), SpecialName]
        public virtual extern void set_Font([MarshalAs(UnmanagedType.Interface), In, ComAliasName("stdole.IFontDisp")] ref IFontDisp Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x12)]
        public virtual extern bool Register();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10)]
        public virtual extern bool Verify();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(20)]
        public virtual extern bool GetVerTemplate();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1b)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetRegFingerTemplate([In] int AFingerOrder);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1c)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object CompressTemplate([MarshalAs(UnmanagedType.BStr), In] string ATemplate);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1d)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetVerFingerTemplate([In] int AFingerOrder);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xd4)]
        public virtual extern int InitSensor();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xd7)]
        public virtual extern bool SetLanguageFile([MarshalAs(UnmanagedType.BStr), In] string FileName);
        /// <summary>
        /// The argument order here must match IOfisMain.MatchFinger, since both declarations reach
        /// the same native method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x16)]
        public virtual extern bool MatchFinger([MarshalAs(UnmanagedType.BStr), In] string ARegTemplate, [In, MarshalAs(UnmanagedType.BStr)] string AVerTemplate);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x22)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object DecodeTemplate([In, MarshalAs(UnmanagedType.BStr)] string ATemplate);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x23)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string EncodeTemplate([In, MarshalAs(UnmanagedType.Struct)] object ATemplate);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xd9)]
        public virtual extern bool SaveFingerTemplateAsJPG([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xda)]
        public virtual extern bool AddImageFile([In, MarshalAs(UnmanagedType.BStr)] string AFileName, [In] int dpi);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xdb)]
        public virtual extern bool SaveFingerTemplateAsBMP([MarshalAs(UnmanagedType.BStr), In] string FileName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(220)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetTemplateString();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xde)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string Encrypt([MarshalAs(UnmanagedType.BStr), In] string ATemplate, [MarshalAs(UnmanagedType.BStr), In] string Key);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xdf)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string Decrypt([MarshalAs(UnmanagedType.BStr), In] string ATemplate, [MarshalAs(UnmanagedType.BStr), In] string Key);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xe1)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetRegTemplateFromFile([MarshalAs(UnmanagedType.BStr), In] string AFileName, [In] int dpi);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xe2)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetVerTemplateFromFile([In, MarshalAs(UnmanagedType.BStr)] string AFileName, [In] int dpi);
        /// <summary>
        /// The parameters marshal the same way as in IOfisMain.WriteTemplateToCard; a change to one
        /// declaration needs the same change in the other.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xe3)]
        public virtual extern int WriteTemplateToCard([In, MarshalAs(UnmanagedType.BStr)] string ARegTemplate, [In] int iUserID, [In] bool bChangePwd);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xe4)]
        public virtual extern int PlayGreenLight([In] bool bValue);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xe5)]
        public virtual extern int PlayRedLight([In] bool bValue);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xe7)]
        public virtual extern bool Set6FPCardKey([In] int AKey1, [In] int AKey2, [In] int AKey3, [In] int AKey4, [In] int AKey5, [In] int AKey6);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xe8)]
        public virtual extern bool SetNew6FPCardKey([In] int ANKey1, [In] int ANKey2, [In] int ANKey3, [In] int ANKey4, [In] int ANKey5, [In] int ANKey6);
        /// <summary>
        /// This member, like all the others in the class, repeats the interface's dispatch id, here
        /// 230.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(230)]
        public virtual extern int EmptyMFCard();
    }

    /// <summary>
    /// The four enums carry type library Guids so COM sees them as the same types; only the numeric
    /// values matter when they cross to native code, so listing members out of numeric order has no
    /// effect.
    /// </summary>
    [Guid("29281E04-5BFF-4617-B14B-5416EF0AA1B6")]
    public enum TxDragMode
    {
        /// <summary>
        /// dmAutomatic is 1 and dmManual 0, so default(TxDragMode) is dmManual.
        /// </summary>
        dmAutomatic = 1,
        dmManual = 0
    }

    [Guid("5095885F-4AE5-49C9-92DB-0A24870BFD85")]
    public enum TxActiveFormBorderStyle
    {
        /// <summary>
        /// afbNone is 0, making it the default value; the other three take 1 to 3 as the type
        /// library sets them.
        /// </summary>
        afbNone = 0,
        afbRaised = 3,
        afbSingle = 1,
        afbSunken = 2
    }

    [Guid("61AAF44B-BF44-4615-9E8D-4295E8B24A06")]
    public enum TxPrintScale
    {
        /// <summary>
        /// poNone is 0 and thus the default, with poProportional 1 and poPrintToFit 2.
        /// </summary>
        poNone = 0,
        poPrintToFit = 2,
        poProportional = 1
    }

    [Guid("09004896-0751-46F4-89F6-4AA12619C863")]
    public enum TxMouseButton
    {
        /// <summary>
        /// mbLeft is 0 and the default; mbRight is 1 and mbMiddle 2, so numeric order differs from
        /// source order.
        /// </summary>
        mbLeft = 0,
        mbMiddle = 2,
        mbRight = 1
    }
}
