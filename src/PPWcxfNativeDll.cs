/*
 * Declares the managed bindings to one native helper library; there is no managed logic here, only
 * signatures through which the rest of the assembly reads and writes file data. Read calls take an
 * opaque file handle, or an object pointer returned by an earlier call, and give back ints, more
 * pointers, or text written into caller-supplied StringBuilder buffers. Nested data is reached by
 * chains: fetch an object by a type string, ask it for a count, then fetch items by index. Write
 * calls follow a matching build-up order: create an empty native object, fill it with type/value
 * string pairs, attach it to a record pointer, and hand the record and file handle to the writer.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace Sollano.W7S.PPWcxfNetLib
{
    /// <summary>
    /// Internal and static, so these bindings carry no state and are visible only inside this
    /// assembly; tracking handles and pointers is left to callers. The DLL is loaded on the first
    /// call to any import, and a missing library or export surfaces then as DllNotFoundException or
    /// EntryPointNotFoundException. None of the imports set SetLastError, so
    /// Marshal.GetLastWin32Error after these calls does not report on them.
    /// </summary>
    internal static class PPWcxfNativeDll
    {
        /// <summary>
        /// The file name goes across as a null-terminated UTF-16 string, and mode as an unsigned
        /// 32-bit value. The IntPtr that comes back is opaque to managed code. The fileH parameters
        /// of the other imports take this kind of value.
        /// </summary>
        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr OpenWCXFFile(string fileName, uint mode);

        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int GetGlobal_kWCXF_R_CardCount(IntPtr fileH);

        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int GetGlobal_kWCXF_R_FormatVersion(IntPtr fileH);

        /// <summary>
        /// A StringBuilder is marshalled as a native wide-character buffer sized from its Capacity,
        /// and the text is copied back up to the first null on return. For that reason iBufSize
        /// must not exceed the builder's capacity. The explicit LPWStr attribute matches what
        /// CharSet.Unicode already selects.
        /// </summary>
        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int GetGlobal_kWCXF_R_Generator(IntPtr fileH, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder retString, int iBufSize);

        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int GetGlobal_kWCXF_R_FileID(IntPtr fileH, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder retString, int iBufSize);

        /// <summary>
        /// Unlike the other global getters, this one returns a raw pointer instead of filling a
        /// buffer. Managed code can only hand it to another native call or read it with explicit
        /// Marshal methods.
        /// </summary>
        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr GetGlobal_kWCXF_R_FileCreateTimeObject(IntPtr fileH);

        /// <summary>
        /// IntPtr carries no ownership and no finalizer, so the runtime never calls this on a
        /// caller's behalf. A handle that is never passed here is never released from managed code.
        /// </summary>
        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int CloseWCXFFile(IntPtr fileH);


        /// <summary>
        /// Takes nothing but the handle, so anything it loads lives in native state behind fileH.
        /// The Get_SF_* and image getters below read through that same handle.
        /// </summary>
        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int GetOneCardData(IntPtr fileH);


        /// <summary>
        /// The count pairs with GetFieldObject_L1, whose idx picks one object of the same fieldType
        /// string. The marshaller does no bounds checking on idx.
        /// </summary>
        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int GetFieldCount(IntPtr fileH, string fieldType);


        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr GetFieldObject_L1(IntPtr fileH, string fieldType, int idx);


        /// <summary>
        /// This has no MarshalAs attribute, but CharSet.Unicode still marshals the StringBuilder as
        /// a wide buffer, the same as the imports that state LPWStr. It takes an object pointer
        /// rather than a file handle.
        /// </summary>
        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int GetFieldPPCStringW(IntPtr objPtr, StringBuilder retString, int iBufSize);

        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int Get_SF_UniqueID(IntPtr fileH, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder retString, int iBufSize);

        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int GetImageFlag(IntPtr fileH);

        /// <summary>
        /// The same iFB value is also a parameter of PPWcxfRec_Set_RecogLang on the write side. Use
        /// matching values when copying data from a read into a write.
        /// </summary>
        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int Get_SF_RecogLang(IntPtr fileH, int iFB);

        /// <summary>
        /// objPtr here is an object pointer returned by another import, not the file handle. wType
        /// picks which sub-field is copied into the buffer.
        /// </summary>
        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int GetNameDetailField(IntPtr objPtr, string wType, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder retString, int iBufSize);


        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int GetCompanyDetailField(IntPtr objPtr, string wType, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder retString, int iBufSize);


        /// <summary>
        /// The count and the object are looked up by the same objPtr and wType pair. Pass identical
        /// arguments to both calls so that they describe the same data.
        /// </summary>
        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int GetPhoneDetailField_Count(IntPtr objPtr, string wType);

        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr GetPhoneDetailField_Object(IntPtr objPtr, string wType);


        /// <summary>
        /// The count bounds the idx accepted by GetPPCStringWDQ_PPCString_Idx for the same objPtr.
        /// Nothing on the managed side checks that range.
        /// </summary>
        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int GetPPCStringWDQ_Count(IntPtr objPtr);

        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int GetPPCStringWDQ_PPCString_Idx(IntPtr objPtr, int idx, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder retString, int iBufSize);


        /// <summary>
        /// First step of a three-level chain: an L2 object picked by wType, then L3 items counted
        /// and fetched by index from it, then one text field per L3 item picked by another wType.
        /// </summary>
        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr GetAddressL2_Object(IntPtr objPtr, string wType);

        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int GetAddressL3_AdrsL3PtrDQ_Count(IntPtr objPtr);

        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr GetAddressL3_AdrsL3PtrDQ_Object(IntPtr objPtr, int idx);


        /// <summary>
        /// Reads from an L3 pointer returned by GetAddressL3_AdrsL3PtrDQ_Object, not from the L2
        /// object.
        /// </summary>
        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int GetAddressL3_AdrsL3_Field(IntPtr objPtr, string wType, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder retString, int iBufSize);


        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr GetEmailL2_Object(IntPtr objPtr, string wType);


        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr GetURLL2_Object(IntPtr objPtr, string wType);


        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr GetIML2_Object(IntPtr objPtr, string wType);


        /// <summary>
        /// Same count-then-index pattern as the address L3 calls, applied to the pointer returned
        /// by GetIML2_Object.
        /// </summary>
        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int GetIML3_IML3PtrDQ_Count(IntPtr objPtr);

        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr GetIML3_IML3PtrDQ_Object(IntPtr objPtr, int idx);
        /// <summary>
        /// Unlike the address L3 field reader, this returns a raw pointer rather than filling a
        /// StringBuilder. Any text behind it has to be read through explicit marshalling.
        /// </summary>
        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr GetIML3_IML3PtrDQ_Object_Field(IntPtr objPtr, string wType);

        /// <summary>
        /// Date chain: an L2 object by wType, a count of date items, one item per index, then
        /// Get_PPDate_Data reads a single int part of an item, selected by iType.
        /// </summary>
        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr GetDateL2_Object(IntPtr objPtr, string wType);

        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int GetPPDatePtrDQ_Count(IntPtr objPtr);

        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr GetPPDatePtrDQ_PPDate_Idx(IntPtr objPtr, int idx);

        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int Get_PPDate_Data(IntPtr objPtr, int iType);


        /// <summary>
        /// Querying the length first lets the caller give Get_SF_Note a builder with enough
        /// capacity, instead of guessing a buffer size for text of unknown length.
        /// </summary>
        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int Get_SF_Note_Length(IntPtr fileH);
        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int Get_SF_Note(IntPtr fileH, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder retString, int iBufSize);


        /// <summary>
        /// The date is returned one int part per call, selected by iType. A full value therefore
        /// takes one call per part.
        /// </summary>
        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int Get_SF_Birthday(IntPtr fileH, int iType);

        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int Get_SF_BloodType(IntPtr fileH, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder retString, int iBufSize);
        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int Get_SF_Sex(IntPtr fileH, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder retString, int iBufSize);
        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int Get_SF_Horoscope(IntPtr fileH, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder retString, int iBufSize);

        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int Get_SF_Education(IntPtr fileH, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder retString, int iBufSize);

        /// <summary>
        /// Same one-part-per-call pattern as Get_SF_Birthday. The creation, modification and
        /// recognition times each take their own set of calls.
        /// </summary>
        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int Get_SF_CreateTime(IntPtr fileH, int iType);

        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int Get_SF_ModifiedTime(IntPtr fileH, int iType);

        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int Get_SF_RecognizedTime(IntPtr fileH, int iType);


        /// <summary>
        /// Query the size before the matching Get*Image call, so the caller can allocate the memory
        /// that memH will point to.
        /// </summary>
        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int GetFrontImageSize(IntPtr fileH);

        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int GetBackImageSize(IntPtr fileH);

        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int GetPhotoImageSize(IntPtr fileH);

        /// <summary>
        /// memH is passed as a bare address with no length and no marshalling. The memory behind it
        /// must already exist and stay in place for the whole call, and the runtime does not size
        /// or check it.
        /// </summary>
        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int GetFrontImage(IntPtr fileH, IntPtr memH);


        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int GetBackImage(IntPtr fileH, IntPtr memH);


        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int GetPhotoImage(IntPtr fileH, IntPtr memH);

        /// <summary>
        /// The global setters take the handle plus plain values. Strings go across as UTF-16, and
        /// the create-time setter splits the timestamp into six separate ints.
        /// </summary>
        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int SetGlobal_kWCXF_R_CardCount(IntPtr fileH, int iCount);

        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int SetGlobal_kWCXF_R_FormatVersion(IntPtr fileH, int iVersion);

        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int SetGlobal_kWCXF_R_Generator(IntPtr fileH, string strData);

        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int SetGlobal_kWCXF_R_FileID(IntPtr fileH, string strData);

        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int SetGlobal_kWCXF_R_FileCreateTime(
            IntPtr fileH, int iYear, int iMonth, int iDay, int iHour, int iMinute, int iSecond);

        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int PPWcxf_WriteRootInfo(IntPtr fileH);

        /// <summary>
        /// inRecPtr is a record pointer of the kind returned by PPWcxf_AllocWCXFRecord and filled
        /// by the PPWcxfRec_* calls below.
        /// </summary>
        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int WriteOneCardData(IntPtr fileH, IntPtr inRecPtr);

        /// <summary>
        /// The returned record lives in unmanaged memory that the garbage collector does not track.
        /// Nothing in managed code releases it except an explicit PPWcxf_FreeWCXFRecord call.
        /// </summary>
        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr PPWcxf_AllocWCXFRecord();

        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int PPWcxf_FreeWCXFRecord(IntPtr inRec);



        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int PPWcxfRec_Add_Group(IntPtr inRec, string inBufferW);
        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int PPWcxfRec_Set_UniqueID(IntPtr inRec, string inBufferW);

        /// <summary>
        /// iFB and iValue mirror the iFB argument and int result of Get_SF_RecogLang on the read
        /// side.
        /// </summary>
        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int PPWcxfRec_Set_RecogLang(IntPtr inRec, int iFB, int iValue);

        /// <summary>
        /// Write-side pattern for names: create an empty object, set each part by wType and wValue
        /// strings, then attach it to the record with PPWcxfRec_Add_Name.
        /// </summary>
        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr PPWcxfRec_CreateObj_Name();

        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int PPWcxfRec_SetObj_NameValue(IntPtr nameObjPtr, string wType, string wValue);
        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int PPWcxfRec_Add_Name(IntPtr inRec, IntPtr nameObjPtr);

        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int PPWcxfRec_Add_NickName(IntPtr inRec, string inBufferW);

        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int PPWcxfRec_Add_Position(IntPtr inRec, string inBufferW);
        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int PPWcxfRec_Add_Department(IntPtr inRec, string inBufferW);

        /// <summary>
        /// Company objects use the same create, set, add order as names.
        /// </summary>
        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr PPWcxfRec_CreateObj_Company();

        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int PPWcxfRec_SetObj_CompanyValue(IntPtr companyObjPtr, string wType, string wValue);
        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int PPWcxfRec_Add_Company(IntPtr inRec, IntPtr companyObjPtr);

        /// <summary>
        /// Unlike the name and company setters, the phone data call also takes the record pointer
        /// alongside the object pointer.
        /// </summary>
        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr PPWcxfRec_CreateObj_Phone();

        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int PPWcxfRec_AddObjData_Phone(IntPtr inRec, IntPtr phoneObjPtr, string wType, string wValue);
        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int PPWcxfRec_Add_Phone(IntPtr inRec, IntPtr phoneObjPtr);

        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int PPWcxfRec_Add_Skype(IntPtr inRec, string wValue);

        /// <summary>
        /// Addresses need two object kinds: an L1 from PPWcxfRec_CreateObj_Address and L3 items
        /// from PPWcxfRec_CreateObj_AddressL3. Fields are set on an L3 item, the item is joined to
        /// the L1 under wType with PPWcxfRec_AddObjData_Address, and the L1 is attached with
        /// PPWcxfRec_Add_Address.
        /// </summary>
        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr PPWcxfRec_CreateObj_Address();

        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr PPWcxfRec_CreateObj_AddressL3();

        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int PPWcxfRec_SetObjData_AddressL3(IntPtr l3objPtr, string wType, string wValue);
        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int PPWcxfRec_AddObjData_Address(IntPtr inRecPtr, IntPtr l1objPtr, IntPtr l3objPtr, string wType);
        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int PPWcxfRec_Add_Address(IntPtr inRecPtr, IntPtr adsObjPt);

        /// <summary>
        /// Email and URL objects each follow the create, add data by wType and wValue, then attach
        /// order. Every data call also takes the record pointer.
        /// </summary>
        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr PPWcxfRec_CreateObj_Email();

        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int PPWcxfRec_AddObjData_Email(IntPtr inRec, IntPtr inEmailObjPtr, string wType, string wValue);
        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int PPWcxfRec_Add_Email(IntPtr inRecPtr, IntPtr emailObjPt);

        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr PPWcxfRec_CreateObj_URL();

        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int PPWcxfRec_AddObjData_URL(IntPtr inRec, IntPtr inURLObjPtr, string wType, string wValue);
        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int PPWcxfRec_Add_URL(IntPtr inRecPtr, IntPtr urlObjPt);

        /// <summary>
        /// IM objects mirror the address chain: fill an L3 object, join it to the L1 object under
        /// wType, then attach the L1 to the record.
        /// </summary>
        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr PPWcxfRec_CreateObj_IM();

        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr PPWcxfRec_CreateObj_IML3();
        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int PPWcxfRec_AddObjData_IML3(IntPtr inRec, IntPtr inIML3ObjPtr, string wType, string wValue);

        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int PPWcxfRec_AddObjData_IM(IntPtr inRec, IntPtr inIML1ObjPtr, IntPtr inIML3ObjPtr, string wType);
        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int PPWcxfRec_Add_IM(IntPtr inRec, IntPtr inIML1ObjPtr);


        /// <summary>
        /// Dates mirror the read side: each PPDate part is set by iType and iValue, the PPDate is
        /// joined to a Date object under wType, and the Date is attached to the record.
        /// </summary>
        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr PPWcxfRec_CreateObj_Date();

        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr PPWcxfRec_CreateObj_PPDate();

        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int PPWcxfRec_SetObjData_PPDate(IntPtr inPPDateObjPtr, int iType, int iValue);

        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int PPWcxfRec_AddObjData_Date(IntPtr inRec, IntPtr inDateL1ObjPtr, IntPtr inPPDateObjPtr, string wType);
        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int PPWcxfRec_Add_Date(IntPtr inRec, IntPtr inDateObjPtr);

        /// <summary>
        /// Simple record fields take one wide string each. The Add_ calls and Set_ calls differ
        /// only by name here, and their signatures are the same.
        /// </summary>
        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int PPWcxfRec_Add_Other(IntPtr inRec, string wValue);
        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int PPWcxfRec_Set_Note(IntPtr inRec, string wValue);
        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int PPWcxfRec_Add_UnifiedBusinessNumber(IntPtr inRec, string wValue);
        /// <summary>
        /// The birthday and the three time setters below take six separate ints rather than a
        /// packed date value.
        /// </summary>
        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int PPWcxfRec_Set_Birthday(IntPtr inRec, int iYear, int iMonth, int iDay, int iHour, int iMinute, int iSecond);
        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int PPWcxfRec_Add_Children(IntPtr inRec, string wValue);
        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int PPWcxfRec_Add_Spouse(IntPtr inRec, string wValue);
        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int PPWcxfRec_Set_BloodType(IntPtr inRec, string wValue);
        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int PPWcxfRec_Set_Sex(IntPtr inRec, string wValue);
        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int PPWcxfRec_Set_Horoscope(IntPtr inRec, string wValue);
        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int PPWcxfRec_Set_Education(IntPtr inRec, string wValue);
        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int PPWcxfRec_Set_CreateTime(IntPtr inRec, int iYear, int iMonth, int iDay, int iHour, int iMinute, int iSecond);
        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int PPWcxfRec_Set_ModifiedTime(IntPtr inRec, int iYear, int iMonth, int iDay, int iHour, int iMinute, int iSecond);
        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int PPWcxfRec_Set_RecognizedTime(IntPtr inRec, int iYear, int iMonth, int iDay, int iHour, int iMinute, int iSecond);

        /// <summary>
        /// Only the address and iSize cross the boundary. Memory taken from a managed array has to
        /// be pinned, for example with fixed or a pinned GCHandle, for the duration of the call.
        /// </summary>
        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int PPWcxfRec_Set_FrontImage(IntPtr inRec, IntPtr memPtr, int iSize);
        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int PPWcxfRec_Set_BackImage(IntPtr inRec, IntPtr memPtr, int iSize);
        [DllImport("PPWcxfRWHelp.dll", CharSet = CharSet.Unicode)]
        public static extern int PPWcxfRec_Set_PhotoImage(IntPtr inRec, IntPtr memPtr, int iSize);

    }
}
