/*
 * Declares, for .NET code, the IDispatch interface of a COM object, so that a managed caller
 * holding that object can cast it to _DLibadX and call its members. Every call is late-bound
 * through IDispatch::Invoke using the DispId on each member, so each id must match the object's,
 * but the order in which members are declared does not matter. The members cover opening by path
 * and closing, version and error queries, a group of Scan calls, indexed analog and digital reads
 * and writes, per-position samples, a route typed by LxRoute, and file calls that return bare COM
 * objects. No state is kept on the managed side; any call order or shared state belongs to the COM
 * object.
 */
namespace LIBADX {
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport with the Guid below means the runtime gets this interface from the COM object by
    /// QueryInterface with that IID, so changing the Guid makes the cast to _DLibadX throw
    /// InvalidCastException. InterfaceIsIDispatch routes every call through Invoke, so only the
    /// DispIds must agree with the object. The TypeLibType flags are metadata and do not change how
    /// calls are made.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("FBC4D7BD-9812-4A8C-A9F5-2F8C40964256")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DLibadX {
        
        /// <summary>
        /// The path is marshaled as a BSTR that is allocated for the call and freed after it. The
        /// only result is the bool; error details come from the separate LastError and
        /// LastErrorString calls.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool Open([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string path) ;
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Close() ;
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetVersion() ;
        
        /// <summary>
        /// LastError returns a plain int code. This declaration does not tie it to any particular
        /// earlier call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int LastError() ;
        
        /// <summary>
        /// The BSTR result is converted to a managed string, and the marshaler then frees the BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LastErrorString() ;
        
        /// <summary>
        /// The interface checks neither the float rate nor the int count. It also enforces no order
        /// among the Scan members, so any required sequence or range is the COM object's rule.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ScanPrepare(float sample_rate, int samples) ;
        
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ScanAnalogIn(int index, int range) ;
        
        /// <summary>
        /// ScanDigitalIn is declared before Scan but has the higher DispId 9. Reordering these
        /// declarations is harmless because calls go by id, while swapping the two ids would invoke
        /// the wrong member.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ScanDigitalIn(int index) ;
        
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool Scan() ;
        
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool ScanSave([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string path) ;
        
        /// <summary>
        /// Each get_ and set_ pair shares one DispId, here 16, so both reach the same dispatch
        /// member. The setter differs from the getter only by its extra trailing value argument.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        float get_AnalogOut(int index, int range) ;
        
        /// <summary>
        /// In every set_ member here, the index arguments come first and the final argument is the
        /// value assigned.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_AnalogOut(int index, int range, float value) ;
        
        /// <summary>
        /// DigitalIn has DispId 17 and no setter, so through this interface it can only be read.
        /// DigitalOut on 18 has a matching set_DigitalOut.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int get_DigitalIn(int index) ;
        
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int get_DigitalOut(int index) ;
        
        /// <summary>
        /// This setter pairs with get_DigitalOut on DispId 18. The index comes first, then the
        /// value written.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_DigitalOut(int index, int value) ;
        
        /// <summary>
        /// The Line members take a second index, line, and read or write a single bool. By
        /// contrast, get_DigitalIn and get_DigitalOut return a whole int for each index.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool get_DigitalInLine(int index, int line) ;
        
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool get_DigitalOutLine(int index, int line) ;
        
        /// <summary>
        /// The setter pairs with get_DigitalOutLine on DispId 20. The bool value sets a
        /// single line.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_DigitalOutLine(int index, int line, bool value) ;
        
        /// <summary>
        /// DigitalDirection is read and written as a raw int per index on DispId 21. The interface
        /// gives that int no meaning or range.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int get_DigitalDirection(int index) ;
        
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_DigitalDirection(int index, int value) ;
        
        /// <summary>
        /// Sample addresses one float by index and pos. For example, get_Sample(0, 5) and
        /// set_Sample(0, 5, value) name the same element, with value appended last.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        float get_Sample(int index, int pos) ;
        
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_Sample(int index, int pos, float value) ;
        
        /// <summary>
        /// Route crosses the boundary as LxRoute, an int-based enum with no named members. Callers
        /// therefore cast integers to and from it, and the type accepts any int.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        LxRoute get_Route(int index) ;
        
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_Route(int index, LxRoute value) ;
        
        /// <summary>
        /// The result is marshaled as IUnknown, so the caller gets a runtime callable wrapper typed
        /// only as object. The caller must cast that wrapper to the interface it needs, and a
        /// failed cast throws InvalidCastException.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        object FileOpen([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string path) ;
        
        /// <summary>
        /// FileCreatePrepare, FileCreateAnalogIn and FileCreateDigital take or return plain ints.
        /// FileCreate then returns an IUnknown object in the same way as FileOpen. The interface
        /// fixes no order among these calls.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void FileCreatePrepare(int samples) ;
        
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int FileCreateAnalogIn() ;
        
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int FileCreateDigital(int lines) ;
        
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        object FileCreate([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string path) ;
        
        /// <summary>
        /// DispId -552 is the standard OLE dispatch id reserved for an about box. Unlike the other
        /// members, it is a negative reserved id.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-552)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AboutBox() ;
    }
    
    /// <summary>
    /// The value of the Route property. The driver gives its values; none is named here.
    /// </summary>
    public enum LxRoute {
    }
}
