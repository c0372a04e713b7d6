/*
 * Connects a native card-file library to managed records, and every file operation goes through
 * PPWcxfNativeDll. OpenWCXFFile returns a native handle; when mode is 0 it also copies the file's
 * header values into public fields. WriteRootInfo later sends those same fields to a handle, so
 * they are the only state the instance keeps between calls. GetOneCard has the native side load a
 * card, then runs a fixed list of Internal_Proc_ readers that copy each kind of field into a
 * PPWcxfRecord. WriteOneCard does the reverse: it allocates a native record, fills it through the
 * matching Internal_Write_ methods, writes it and frees it.
 */
using System;
using System.Runtime.InteropServices;

using System.Text;


namespace Sollano.W7S.PPWcxfNetLib
{
    /// <summary>
    /// Holds no native handle of its own. Every public method takes the handle from the caller, who
    /// gets it from OpenWCXFFile and gives it back through CloseWCXFFile. One instance can serve
    /// several handles, but the header fields reflect whichever mode-0 open ran last, and
    /// WriteRootInfo sends whatever they hold at that moment.
    /// </summary>
    public class PPWcxfClass
    {

        /// <summary>
        /// Generator text from the file header. A mode-0 open fills it and WriteRootInfo writes it
        /// back. It stays "" (or keeps an earlier value) when the native read does not return 1.
        /// </summary>
        public String m_Generator = "";

        /// <summary>
        /// File ID from the header, filled and used the same way as m_Generator. A value from an
        /// earlier open survives a later open whose read fails.
        /// </summary>
        public String m_FileID = "";

        /// <summary>
        /// Header creation time. OpenWCXFFile writes into this existing object rather than
        /// replacing it, so any caller holding a reference sees the update. WriteRootInfo sends its
        /// six parts in one call.
        /// </summary>
        public PPWcxf_Field_DateType m_FileCreateTime = new PPWcxf_Field_DateType();

        /// <summary>
        /// Card count from the header on a mode-0 open. When writing, the caller sets it before
        /// WriteRootInfo, which sends it unchanged. Nothing in this class counts cards as they are
        /// written.
        /// </summary>
        public int m_CardCount;

        /// <summary>
        /// Format version from the header, handled like m_CardCount: read on a mode-0 open and sent
        /// unchanged by WriteRootInfo.
        /// </summary>
        public int m_FormatVersion;


        /// <summary>
        /// Opens fileName through the native library, passes mode straight through, and returns
        /// whatever handle comes back. Only mode 0 also reads the header into the instance fields.
        /// Any other mode returns the handle without touching them, so values from an earlier open
        /// stay as they were.
        /// </summary>
        public IntPtr OpenWCXFFile(string fileName, uint mode)
        {
            // One 4096-character buffer serves both string reads. Its capacity matches the length
            // passed to each native call, so the limit must change in all three places together.
            StringBuilder text = new StringBuilder(4096);
            IntPtr fileH = IntPtr.Zero;
            IntPtr oneDate = IntPtr.Zero;

            fileH = PPWcxfNativeDll.OpenWCXFFile(fileName, mode);
            // Header values are read only for mode 0; for example, mode 1 goes straight to the
            // return.
            if (mode == 0)
            {

                // Numeric header values are assigned directly from whatever the native getters
                // return. Unlike the string reads below, they have no success flag.
                m_CardCount = PPWcxfNativeDll.GetGlobal_kWCXF_R_CardCount(fileH);
                m_FormatVersion = PPWcxfNativeDll.GetGlobal_kWCXF_R_FormatVersion(fileH);

                if (text != null)
                {
                    // A result of 1 means the buffer holds the value; any other result leaves
                    // m_Generator unchanged. Reusing text is fine because each successful call
                    // overwrites it before it is read again.
                    if (PPWcxfNativeDll.GetGlobal_kWCXF_R_Generator(fileH, text, 4096) == 1)
                    {
                        m_Generator = text.ToString();
                    }
                    // Same success rule as the generator: m_FileID is replaced only on a result of
                    // 1.
                    if (PPWcxfNativeDll.GetGlobal_kWCXF_R_FileID(fileH, text, 4096) == 1)
                    {
                        m_FileID = text.ToString();
                    }

                    // The creation time comes back as a separate native object. A zero pointer
                    // leaves every part of m_FileCreateTime untouched.
                    oneDate = PPWcxfNativeDll.GetGlobal_kWCXF_R_FileCreateTimeObject(fileH);
                    if (oneDate != IntPtr.Zero)
                    {
                        // Each part is fetched by index: 1 year, 2 month, 3 day, 4 hour, 5 minute,
                        // 6 second. Card dates are read with the same numbering, and
                        // Internal_Write_Date_Copy_PPDate writes with it.
                        m_FileCreateTime.m_Year = PPWcxfNativeDll.Get_PPDate_Data(oneDate, 1);
                        m_FileCreateTime.m_Month = PPWcxfNativeDll.Get_PPDate_Data(oneDate, 2);
                        m_FileCreateTime.m_Day = PPWcxfNativeDll.Get_PPDate_Data(oneDate, 3);
                        m_FileCreateTime.m_Hour = PPWcxfNativeDll.Get_PPDate_Data(oneDate, 4);
                        m_FileCreateTime.m_Minute = PPWcxfNativeDll.Get_PPDate_Data(oneDate, 5);
                        m_FileCreateTime.m_Second = PPWcxfNativeDll.Get_PPDate_Data(oneDate, 6);
                    }
                }
            }
            // The caller owns this handle and passes it to GetOneCard, WriteRootInfo and
            // WriteOneCard, and finally to CloseWCXFFile.
            return fileH;
        }


        /// <summary>
        /// Returns the native close result unchanged. This class keeps no copy of the handle, so
        /// nothing here needs resetting afterwards.
        /// </summary>
        public int CloseWCXFFile(IntPtr fileH)
        {
            return PPWcxfNativeDll.CloseWCXFFile(fileH);
        }


        /// <summary>
        /// Reads the card that GetOneCardData makes current into oneRecord and returns 1. If that
        /// call does not return 1, it returns 0 without reading any field. The readers append to
        /// the record's lists, so a record reused from an earlier call ends up with old and new
        /// entries mixed. Scalar fields also keep their old values whenever a read fails. Pass a
        /// fresh record, or null, for each card.
        /// </summary>
        public int GetOneCard(IntPtr fileH, ref PPWcxfRecord oneRecord)
        {
            // A null argument gets a new record, handed back through ref even when the 0 path is
            // taken next. The caller then receives an empty record, not null.
            if (oneRecord == null)
            {
                oneRecord = new PPWcxfRecord();
            }
            // oneRecord is non-null by this point, so the outcome rests on GetOneCardData alone.
            // Every reader below works on the card that this call made current on fileH.
            if ((oneRecord != null) && (PPWcxfNativeDll.GetOneCardData(fileH) == 1))
            {
                // The readers run in a fixed order, each querying the handle on its own and
                // filling separate members of the record. Their return values are ignored.
                Internal_Proc_Group(fileH, ref oneRecord);
                Internal_Proc_UniqueID(fileH, ref oneRecord);

                // The image flag and the two recognition languages are copied as returned. Index 0
                // is stored as front and index 1 as back, the same indexes
                // Internal_Write_RecogLang sends.
                oneRecord.m_ImageFlag = PPWcxfNativeDll.GetImageFlag(fileH);
                oneRecord.m_RecogLang_Front = PPWcxfNativeDll.Get_SF_RecogLang(fileH, 0);
                oneRecord.m_RecogLang_Back = PPWcxfNativeDll.Get_SF_RecogLang(fileH, 1);

                // Multi-valued fields: each reader counts the entries under one top-level key and
                // appends one managed item per entry it can read.
                Internal_Proc_Name(fileH, ref oneRecord);
                Internal_Proc_NickName(fileH, ref oneRecord);
                Internal_Proc_Position(fileH, ref oneRecord);
                Internal_Proc_Department(fileH, ref oneRecord);
                Internal_Proc_Company(fileH, ref oneRecord);
                Internal_Proc_Phone(fileH, ref oneRecord);
                Internal_Proc_Skype(fileH, ref oneRecord);
                Internal_Proc_Address(fileH, ref oneRecord);
                Internal_Proc_Email(fileH, ref oneRecord);
                Internal_Proc_URL(fileH, ref oneRecord);
                Internal_Proc_IM(fileH, ref oneRecord);
                Internal_Proc_Date(fileH, ref oneRecord);
                Internal_Proc_Other(fileH, ref oneRecord);
                Internal_Proc_Note(fileH, ref oneRecord);

                // Personal fields. List-valued ones are appended to; single-valued ones are
                // overwritten only on a successful read, except the birthday, which is always
                // assigned.
                Internal_Proc_UnifiedBusinessNumber(fileH, ref oneRecord);
                Internal_Proc_Birthday(fileH, ref oneRecord);
                Internal_Proc_Children(fileH, ref oneRecord);
                Internal_Proc_Spouse(fileH, ref oneRecord);
                Internal_Proc_BloodType(fileH, ref oneRecord);
                Internal_Proc_Sex(fileH, ref oneRecord);
                Internal_Proc_Horoscope(fileH, ref oneRecord);
                Internal_Proc_Education(fileH, ref oneRecord);

                // Timestamps are overwritten unconditionally with the six values the native
                // getters return.
                Internal_Proc_CreateTime(fileH, ref oneRecord);
                Internal_Proc_ModifiedTime(fileH, ref oneRecord);
                Internal_Proc_RecognizedTime(fileH, ref oneRecord);
                

                // The image readers run last. Each copies bytes out through its own temporary
                // unmanaged buffer.
                Internal_Proc_GetFrontImage(fileH, ref oneRecord);
                Internal_Proc_GetBackImage(fileH, ref oneRecord);
                Internal_Proc_GetPhotoImage(fileH, ref oneRecord);
                // Success is reported even if some readers found nothing, since none of them can
                // fail the card.
                return 1;
            }
            // Reached when GetOneCardData does not return 1. No reader has run, so the record is
            // left as it was.
            return 0;
        }

        /// <summary>
        /// Sends the five header fields to the handle, then asks the native side to write the
        /// header and returns that result. The setter results are not checked, so only the final
        /// call decides the return value. Fill the fields first, either through a mode-0 open or
        /// directly.
        /// </summary>
        public int WriteRootInfo(IntPtr fileH)
        {
            PPWcxfNativeDll.SetGlobal_kWCXF_R_CardCount(fileH, m_CardCount);
            PPWcxfNativeDll.SetGlobal_kWCXF_R_FileCreateTime(fileH, 
                m_FileCreateTime.m_Year, m_FileCreateTime.m_Month, m_FileCreateTime.m_Day,
                m_FileCreateTime.m_Hour, m_FileCreateTime.m_Minute, m_FileCreateTime.m_Second);
            PPWcxfNativeDll.SetGlobal_kWCXF_R_FileID(fileH, m_FileID);
            PPWcxfNativeDll.SetGlobal_kWCXF_R_FormatVersion(fileH, m_FormatVersion);
            PPWcxfNativeDll.SetGlobal_kWCXF_R_Generator(fileH, m_Generator);
            // This result, not the setters', is what the caller gets back.
            return PPWcxfNativeDll.PPWcxf_WriteRootInfo(fileH);
        }


        /// <summary>
        /// Converts one managed record to a native record and writes it to fileH. Returns 0 when
        /// oneRecord is null or the native allocation returns zero; otherwise returns whatever
        /// WriteOneCardData returns. The native record is freed after the write whatever its
        /// result, so nothing allocated here outlives the call.
        /// </summary>
        public int WriteOneCard(IntPtr fileH, ref PPWcxfRecord oneRecord)
        {
            IntPtr oneInstRecord = IntPtr.Zero;
            int ret = 0;


            if (oneRecord != null)
            {
                // A fresh native record for each call. The Internal_Write_ methods fill it and
                // never touch fileH.
                oneInstRecord = PPWcxfNativeDll.PPWcxf_AllocWCXFRecord();
                if (oneInstRecord != IntPtr.Zero)
                {

                    // The writers mirror the readers in GetOneCard, except that the image flag has
                    // no writer and both recognition languages are written in one step.
                    Internal_Write_Group(oneInstRecord, ref oneRecord);
                    Internal_Write_UniqueID(oneInstRecord, ref oneRecord);
                    Internal_Write_RecogLang(oneInstRecord, ref oneRecord);
                    Internal_Write_Name(oneInstRecord, ref oneRecord);
                    Internal_Write_NickName(oneInstRecord, ref oneRecord);
                    Internal_Write_Position(oneInstRecord, ref oneRecord);
                    Internal_Write_Department(oneInstRecord, ref oneRecord);
                    Internal_Write_Company(oneInstRecord, ref oneRecord);
                    Internal_Write_Phone(oneInstRecord, ref oneRecord);
                    Internal_Write_Skype(oneInstRecord, ref oneRecord);
                    Internal_Write_Address(oneInstRecord, ref oneRecord);
                    Internal_Write_Email(oneInstRecord, ref oneRecord);
                    Internal_Write_URL(oneInstRecord, ref oneRecord);
                    Internal_Write_IM(oneInstRecord, ref oneRecord);
                    Internal_Write_Date(oneInstRecord, ref oneRecord);
                    Internal_Write_Other(oneInstRecord, ref oneRecord);
                    Internal_Write_Note(oneInstRecord, ref oneRecord);

                    Internal_Write_UnifiedBusinessNumber(oneInstRecord, ref oneRecord);
                    Internal_Write_Birthday(oneInstRecord, ref oneRecord);
                    Internal_Write_Children(oneInstRecord, ref oneRecord);
                    Internal_Write_Spouse(oneInstRecord, ref oneRecord);
                    Internal_Write_BloodType(oneInstRecord, ref oneRecord);
                    Internal_Write_Sex(oneInstRecord, ref oneRecord);
                    Internal_Write_Horoscope(oneInstRecord, ref oneRecord);
                    Internal_Write_Education(oneInstRecord, ref oneRecord);

                    Internal_Write_CreateTime(oneInstRecord, ref oneRecord);
                    Internal_Write_ModifiedTime(oneInstRecord, ref oneRecord);
                    Internal_Write_RecognizedTime(oneInstRecord, ref oneRecord);

                // Images are copied into the native record through temporary unmanaged buffers,
                // and each writer frees its own buffer.
                Internal_Write_FrontImage(oneInstRecord, ref oneRecord);
                Internal_Write_BackImage(oneInstRecord, ref oneRecord);
                Internal_Write_PhotoImage(oneInstRecord, ref oneRecord);

                // The filled record goes to the file here, and its result becomes the return
                // value.
                ret = PPWcxfNativeDll.WriteOneCardData(fileH, oneInstRecord);
                    // Freed right after the write. The nested objects created by the writers were
                    // handed to this record through its Add_ and AddObjData_ calls; none of them
                    // is released separately here.
                    PPWcxfNativeDll.PPWcxf_FreeWCXFRecord(oneInstRecord);
                }
            }

            // Stays 0 unless the write was actually attempted.
            return ret;
        }


        /// <summary>
        /// Reads the group list, and sets the pattern shared by every single-string list reader
        /// (groups, nicknames, positions, departments, the messaging-ID list, other, business
        /// numbers, children, spouses). It counts the entries under one top-level key, fetches each
        /// by index, and appends its text only when the pointer is non-zero and the read returns 1.
        /// Skipped entries shift later ones down: with a count of 3 and index 1 unreadable, entries
        /// 0 and 2 become list items 0 and 1.
        /// </summary>
        private int Internal_Proc_Group( IntPtr fileH, ref PPWcxfRecord oneRecord)
        {
            int i;
            // The key string selects the top-level field. A count of 0 or less skips the loop and
            // leaves the list as it was.
            int cnt = PPWcxfNativeDll.GetFieldCount(fileH, "kWCXF_CDL1_Group");
            IntPtr tmpField = IntPtr.Zero;
            // The capacity and the 4096 passed to the read must stay equal, so the length given to
            // the native side matches the space allocated.
            StringBuilder text = new StringBuilder(4096);

            for ( i = 0; i < cnt; i++ )
            {
                // Returns the i-th entry object, or zero; a zero pointer skips this index
                // silently.
                tmpField = PPWcxfNativeDll.GetFieldObject_L1(fileH, "kWCXF_CDL1_Group", i);
                if ( tmpField != IntPtr.Zero )
                {
                    // On 1 the buffer holds the entry text; any other result adds nothing for this
                    // index.
                    if (PPWcxfNativeDll.GetFieldPPCStringW(tmpField, text, 4096) == 1)
                    {
                        oneRecord.m_GroupList.Add(text.ToString());
                    }
                }

            }

            // Every Internal_ method returns 1 and the callers ignore it, so a failure shows only
            // as a missing value.
            return 1;
        }


        /// <summary>
        /// Single value: m_UniqueID is replaced only when Get_SF_UniqueID returns 1. Otherwise the
        /// record keeps what it had, which for a new record is its default.
        /// </summary>
        private int Internal_Proc_UniqueID(IntPtr fileH, ref PPWcxfRecord oneRecord)
        {
            StringBuilder text = new StringBuilder(4096);
            if (text != null)
            {
                if (PPWcxfNativeDll.Get_SF_UniqueID(fileH, text, 4096) == 1)
                {
                    oneRecord.m_UniqueID = text.ToString();
                }

            }
            return 1;
        }

        /// <summary>
        /// Each readable name entry becomes a PPWcxf_Field_Name with up to ten parts, each looked
        /// up by its second-level key. Unlike phone, address and the other grouped fields, the
        /// entry is appended even when none of its parts can be read. A name can therefore be added
        /// with every part at its default.
        /// </summary>
        private int Internal_Proc_Name(IntPtr fileH, ref PPWcxfRecord oneRecord)
        {
            int i;
            int cnt = PPWcxfNativeDll.GetFieldCount(fileH, "kWCXF_CDL1_Name");
            IntPtr tmpField = IntPtr.Zero;
            StringBuilder text = new StringBuilder(4096);
            PPWcxf_Field_Name oneTmp;

            for (i = 0; i < cnt; i++)
            {
                tmpField = PPWcxfNativeDll.GetFieldObject_L1(fileH, "kWCXF_CDL1_Name", i);
                if (tmpField != IntPtr.Zero)
                {
                    // A new object for each entry, so parts never carry over from the previous
                    // name.
                    oneTmp = new PPWcxf_Field_Name();
                    if (oneTmp != null)
                    {
                        // A part that fails to read keeps the object's default. The shared buffer
                        // is overwritten by each successful call before it is read.
                        if (PPWcxfNativeDll.GetNameDetailField(tmpField, "kWCXF_CDL2_Name_Full", text, 4096) == 1)
                        {
                            oneTmp.m_Name_Full = text.ToString();
                        }
                        if (PPWcxfNativeDll.GetNameDetailField(tmpField, "kWCXF_CDL2_Name_First", text, 4096) == 1)
                        {
                            oneTmp.m_Name_First = text.ToString();
                        }
                        if (PPWcxfNativeDll.GetNameDetailField(tmpField, "kWCXF_CDL2_Name_Middle", text, 4096) == 1)
                        {
                            oneTmp.m_Name_Middle = text.ToString();
                        }
                        if (PPWcxfNativeDll.GetNameDetailField(tmpField, "kWCXF_CDL2_Name_Last", text, 4096) == 1)
                        {
                            oneTmp.m_Name_Last = text.ToString();
                        }
                        if (PPWcxfNativeDll.GetNameDetailField(tmpField, "kWCXF_CDL2_Name_PhoneticFull", text, 4096) == 1)
                        {
                            oneTmp.m_Name_PhoneticFull = text.ToString();
                        }
                        if (PPWcxfNativeDll.GetNameDetailField(tmpField, "kWCXF_CDL2_Name_PhoneticFirst", text, 4096) == 1)
                        {
                            oneTmp.m_Name_PhoneticFirst = text.ToString();
                        }
                        if (PPWcxfNativeDll.GetNameDetailField(tmpField, "kWCXF_CDL2_Name_PhoneticMiddle", text, 4096) == 1)
                        {
                            oneTmp.m_Name_PhoneticMiddle = text.ToString();
                        }
                        if (PPWcxfNativeDll.GetNameDetailField(tmpField, "kWCXF_CDL2_Name_PhoneticLast", text, 4096) == 1)
                        {
                            oneTmp.m_Name_PhoneticLast = text.ToString();
                        }
                        if (PPWcxfNativeDll.GetNameDetailField(tmpField, "kWCXF_CDL2_Name_Prefix", text, 4096) == 1)
                        {
                            oneTmp.m_Name_Prefix = text.ToString();
                        }
                        if (PPWcxfNativeDll.GetNameDetailField(tmpField, "kWCXF_CDL2_Name_Suffix", text, 4096) == 1)
                        {
                            oneTmp.m_Name_Suffix = text.ToString();
                        }
                        // Appended unconditionally once the entry pointer is non-zero.
                        oneRecord.m_Name.Add(oneTmp);
                    }
                }
            }
            return 1;
        }


        /// <summary>
        /// Same count, fetch and read loop as Internal_Proc_Group, filling m_NickNameList.
        /// </summary>
        private int Internal_Proc_NickName(IntPtr fileH, ref PPWcxfRecord oneRecord)
        {
            int i;
            int cnt = PPWcxfNativeDll.GetFieldCount(fileH, "kWCXF_CDL1_NickName");
            IntPtr tmpField = IntPtr.Zero;
            StringBuilder text = new StringBuilder(4096);

            for (i = 0; i < cnt; i++)
            {
                tmpField = PPWcxfNativeDll.GetFieldObject_L1(fileH, "kWCXF_CDL1_NickName", i);
                if (tmpField != IntPtr.Zero)
                {
                    if (PPWcxfNativeDll.GetFieldPPCStringW(tmpField, text, 4096) == 1)
                    {
                        oneRecord.m_NickNameList.Add(text.ToString());
                    }
                }

            }

            return 1;
        }


        /// <summary>
        /// Same loop as Internal_Proc_Group, filling the position list.
        /// </summary>
        private int Internal_Proc_Position(IntPtr fileH, ref PPWcxfRecord oneRecord)
        {
            int i;
            int cnt = PPWcxfNativeDll.GetFieldCount(fileH, "kWCXF_CDL1_Position");
            IntPtr tmpField = IntPtr.Zero;
            StringBuilder text = new StringBuilder(4096);

            for (i = 0; i < cnt; i++)
            {
                tmpField = PPWcxfNativeDll.GetFieldObject_L1(fileH, "kWCXF_CDL1_Position", i);
                if (tmpField != IntPtr.Zero)
                {
                    if (PPWcxfNativeDll.GetFieldPPCStringW(tmpField, text, 4096) == 1)
                    {
                        oneRecord.m_PositionList.Add(text.ToString());
                    }
                }

            }

            return 1; 
        }


        /// <summary>
        /// Same loop as Internal_Proc_Group, filling the department list.
        /// </summary>
        private int Internal_Proc_Department(IntPtr fileH, ref PPWcxfRecord oneRecord)
        {
            int i;
            int cnt = PPWcxfNativeDll.GetFieldCount(fileH, "kWCXF_CDL1_Department");
            IntPtr tmpField = IntPtr.Zero;
            StringBuilder text = new StringBuilder(4096);

            for (i = 0; i < cnt; i++)
            {
                tmpField = PPWcxfNativeDll.GetFieldObject_L1(fileH, "kWCXF_CDL1_Department", i);
                if (tmpField != IntPtr.Zero)
                {
                    if (PPWcxfNativeDll.GetFieldPPCStringW(tmpField, text, 4096) == 1)
                    {
                        oneRecord.m_DepartmentList.Add(text.ToString());
                    }
                }

            }

            return 1;
        }


        /// <summary>
        /// Like Internal_Proc_Name but with two parts per entry, name and phonetic. Each entry is
        /// appended even if neither part can be read.
        /// </summary>
        private int Internal_Proc_Company(IntPtr fileH, ref PPWcxfRecord oneRecord)
        {

            int i;
            int cnt = PPWcxfNativeDll.GetFieldCount(fileH, "kWCXF_CDL1_Company");
            IntPtr tmpField = IntPtr.Zero;
            StringBuilder text = new StringBuilder(4096);
            PPWcxf_Field_Company oneTmp;

            for (i = 0; i < cnt; i++)
            {
                tmpField = PPWcxfNativeDll.GetFieldObject_L1(fileH, "kWCXF_CDL1_Company", i);
                if (tmpField != IntPtr.Zero)
                {
                    oneTmp = new PPWcxf_Field_Company();
                    if (oneTmp != null)
                    {
                        if (PPWcxfNativeDll.GetCompanyDetailField(tmpField, "kWCXF_CDL2_Company_Name", text, 4096) == 1)
                        {
                            oneTmp.m_Company_Name = text.ToString();
                        }
                        if (PPWcxfNativeDll.GetCompanyDetailField(tmpField, "kWCXF_CDL2_Company_Phonetic", text, 4096) == 1)
                        {
                            oneTmp.m_Company_Phonetic = text.ToString();
                        }

                        // Added whatever the two part reads returned.
                        oneRecord.m_Company.Add(oneTmp);
                    }

                }
            }
            return 1;
        }


        /// <summary>
        /// Each phone entry holds twelve categories, each a list of strings under its own
        /// second-level key. For each category the count comes first, the list object is fetched
        /// only when the count is positive, and then each string is read by index. The entry is
        /// appended only if at least one string in any category was read. For example, an entry
        /// whose only readable value is one mobile number is kept, while an entry with no readable
        /// numbers is dropped.
        /// </summary>
        private int Internal_Proc_Phone(IntPtr fileH, ref PPWcxfRecord oneRecord)
        {

            int i;
            int cnt = PPWcxfNativeDll.GetFieldCount(fileH, "kWCXF_CDL1_Phone");
            IntPtr tmpField = IntPtr.Zero;
            int ret;
            StringBuilder text = new StringBuilder(4096);
            PPWcxf_Field_Phone oneTmp;

            IntPtr tmpCDL2;
            int tmpCount;
            int j;
            // Records whether the current entry produced any value; reset for each entry.
            int allocSucc = 0;

            for (i = 0; i < cnt; i++)
            {
                tmpField = PPWcxfNativeDll.GetFieldObject_L1(fileH, "kWCXF_CDL1_Phone", i);
                if (tmpField != IntPtr.Zero)
                {
                    oneTmp = new PPWcxf_Field_Phone();
                    if (oneTmp != null)
                    {
                        // Reset so an earlier entry's success cannot keep an empty one.
                        allocSucc = 0;
                        // A count of zero or less skips the category without fetching its object.
                        tmpCount = PPWcxfNativeDll.GetPhoneDetailField_Count( tmpField, "kWCXF_CDL2_Phone_Work" );
                        if (tmpCount > 0)
                        {
                            // Fetched once per category, then indexed with j from 0 to count minus
                            // 1.
                            tmpCDL2 = PPWcxfNativeDll.GetPhoneDetailField_Object(tmpField, "kWCXF_CDL2_Phone_Work");
                            for (j = 0; j < tmpCount; j++)
                            {
                                // A result of 1 means the buffer holds string j. Other results
                                // skip it without affecting later indexes.
                                ret = PPWcxfNativeDll.GetPPCStringWDQ_PPCString_Idx(tmpCDL2, j, text, 4096);
                                if (ret == 1)
                                {
                                    oneTmp.m_Phone_Work.Add(text.ToString());
                                    // One successful string in any category is enough to keep the
                                    // whole entry.
                                    allocSucc = 1;
                                }
                            }

                        }

                        // Home numbers, handled exactly like the work category.
                        tmpCount = PPWcxfNativeDll.GetPhoneDetailField_Count(tmpField, "kWCXF_CDL2_Phone_Home");
                        if (tmpCount > 0)
                        {
                            tmpCDL2 = PPWcxfNativeDll.GetPhoneDetailField_Object(tmpField, "kWCXF_CDL2_Phone_Home");
                            for (j = 0; j < tmpCount; j++)
                            {
                                ret = PPWcxfNativeDll.GetPPCStringWDQ_PPCString_Idx(tmpCDL2, j, text, 4096);
                                if (ret == 1)
                                {
                                    oneTmp.m_Phone_Home.Add(text.ToString());
                                    allocSucc = 1;
                                }
                            }

                        }

                        // The remaining categories repeat the same steps with their own keys and
                        // lists. Their order matches the order Internal_Write_Phone writes them.
                        tmpCount = PPWcxfNativeDll.GetPhoneDetailField_Count(tmpField, "kWCXF_CDL2_Phone_Other");
                        if (tmpCount > 0)
                        {
                            tmpCDL2 = PPWcxfNativeDll.GetPhoneDetailField_Object(tmpField, "kWCXF_CDL2_Phone_Other");
                            for (j = 0; j < tmpCount; j++)
                            {
                                ret = PPWcxfNativeDll.GetPPCStringWDQ_PPCString_Idx(tmpCDL2, j, text, 4096);
                                if (ret == 1)
                                {
                                    oneTmp.m_Phone_Other.Add(text.ToString());
                                    allocSucc = 1;
                                }
                            }

                        }

                        tmpCount = PPWcxfNativeDll.GetPhoneDetailField_Count(tmpField, "kWCXF_CDL2_Phone_Mobile");
                        if (tmpCount > 0)
                        {
                            tmpCDL2 = PPWcxfNativeDll.GetPhoneDetailField_Object(tmpField, "kWCXF_CDL2_Phone_Mobile");
                            for (j = 0; j < tmpCount; j++)
                            {
                                ret = PPWcxfNativeDll.GetPPCStringWDQ_PPCString_Idx(tmpCDL2, j, text, 4096);
                                if (ret == 1)
                                {
                                    oneTmp.m_Phone_Mobile.Add(text.ToString());
                                    allocSucc = 1;
                                }
                            }

                        }

                        tmpCount = PPWcxfNativeDll.GetPhoneDetailField_Count(tmpField, "kWCXF_CDL2_Phone_Main");
                        if (tmpCount > 0)
                        {
                            tmpCDL2 = PPWcxfNativeDll.GetPhoneDetailField_Object(tmpField, "kWCXF_CDL2_Phone_Main");
                            for (j = 0; j < tmpCount; j++)
                            {
                                ret = PPWcxfNativeDll.GetPPCStringWDQ_PPCString_Idx(tmpCDL2, j, text, 4096);
                                if (ret == 1)
                                {
                                    oneTmp.m_Phone_Main.Add(text.ToString());
                                    allocSucc = 1;
                                }
                            }

                        }

                        tmpCount = PPWcxfNativeDll.GetPhoneDetailField_Count(tmpField, "kWCXF_CDL2_Phone_Primary");
                        if (tmpCount > 0)
                        {
                            tmpCDL2 = PPWcxfNativeDll.GetPhoneDetailField_Object(tmpField, "kWCXF_CDL2_Phone_Primary");
                            for (j = 0; j < tmpCount; j++)
                            {
                                ret = PPWcxfNativeDll.GetPPCStringWDQ_PPCString_Idx(tmpCDL2, j, text, 4096);
                                if (ret == 1)
                                {
                                    oneTmp.m_Phone_Primary.Add(text.ToString());
                                    allocSucc = 1;
                                }
                            }

                        }

                        tmpCount = PPWcxfNativeDll.GetPhoneDetailField_Count(tmpField, "kWCXF_CDL2_Phone_iPhone");
                        if (tmpCount > 0)
                        {
                            tmpCDL2 = PPWcxfNativeDll.GetPhoneDetailField_Object(tmpField, "kWCXF_CDL2_Phone_iPhone");
                            for (j = 0; j < tmpCount; j++)
                            {
                                ret = PPWcxfNativeDll.GetPPCStringWDQ_PPCString_Idx(tmpCDL2, j, text, 4096);
                                if (ret == 1)
                                {
                                    oneTmp.m_Phone_iPhone.Add(text.ToString());
                                    allocSucc = 1;
                                }
                            }

                        }

                        tmpCount = PPWcxfNativeDll.GetPhoneDetailField_Count(tmpField, "kWCXF_CDL2_Phone_Pager");
                        if (tmpCount > 0)
                        {
                            tmpCDL2 = PPWcxfNativeDll.GetPhoneDetailField_Object(tmpField, "kWCXF_CDL2_Phone_Pager");
                            for (j = 0; j < tmpCount; j++)
                            {
                                ret = PPWcxfNativeDll.GetPPCStringWDQ_PPCString_Idx(tmpCDL2, j, text, 4096);
                                if (ret == 1)
                                {
                                    oneTmp.m_Phone_Pager.Add(text.ToString());
                                    allocSucc = 1;
                                }
                            }

                        }

                        tmpCount = PPWcxfNativeDll.GetPhoneDetailField_Count(tmpField, "kWCXF_CDL2_Phone_WorkFax");
                        if (tmpCount > 0)
                        {
                            tmpCDL2 = PPWcxfNativeDll.GetPhoneDetailField_Object(tmpField, "kWCXF_CDL2_Phone_WorkFax");
                            for (j = 0; j < tmpCount; j++)
                            {
                                ret = PPWcxfNativeDll.GetPPCStringWDQ_PPCString_Idx(tmpCDL2, j, text, 4096);
                                if (ret == 1)
                                {
                                    oneTmp.m_Phone_WorkFax.Add(text.ToString());
                                    allocSucc = 1;
                                }
                            }

                        }

                        tmpCount = PPWcxfNativeDll.GetPhoneDetailField_Count(tmpField, "kWCXF_CDL2_Phone_HomeFax");
                        if (tmpCount > 0)
                        {
                            tmpCDL2 = PPWcxfNativeDll.GetPhoneDetailField_Object(tmpField, "kWCXF_CDL2_Phone_HomeFax");
                            for (j = 0; j < tmpCount; j++)
                            {
                                ret = PPWcxfNativeDll.GetPPCStringWDQ_PPCString_Idx(tmpCDL2, j, text, 4096);
                                if (ret == 1)
                                {
                                    oneTmp.m_Phone_HomeFax.Add(text.ToString());
                                    allocSucc = 1;
                                }
                            }

                        }

                        tmpCount = PPWcxfNativeDll.GetPhoneDetailField_Count(tmpField, "kWCXF_CDL2_Phone_OtherFax");
                        if (tmpCount > 0)
                        {
                            tmpCDL2 = PPWcxfNativeDll.GetPhoneDetailField_Object(tmpField, "kWCXF_CDL2_Phone_OtherFax");
                            for (j = 0; j < tmpCount; j++)
                            {
                                ret = PPWcxfNativeDll.GetPPCStringWDQ_PPCString_Idx(tmpCDL2, j, text, 4096);
                                if (ret == 1)
                                {
                                    oneTmp.m_Phone_OtherFax.Add(text.ToString());
                                    allocSucc = 1;
                                }
                            }

                        }

                        tmpCount = PPWcxfNativeDll.GetPhoneDetailField_Count(tmpField, "kWCXF_CDL2_Phone_GoogleVoice");
                        if (tmpCount > 0)
                        {
                            tmpCDL2 = PPWcxfNativeDll.GetPhoneDetailField_Object(tmpField, "kWCXF_CDL2_Phone_GoogleVoice");
                            for (j = 0; j < tmpCount; j++)
                            {
                                ret = PPWcxfNativeDll.GetPPCStringWDQ_PPCString_Idx(tmpCDL2, j, text, 4096);
                                if (ret == 1)
                                {
                                    oneTmp.m_Phone_GoogleVoice.Add(text.ToString());
                                    allocSucc = 1;
                                }
                            }

                        }
                        // Entries with nothing readable are dropped, so m_Phone can end up with
                        // fewer items than the native count.
                        if (allocSucc == 1)
                        {
                            oneRecord.m_Phone.Add(oneTmp);
                        }
                    }

                }
            }

            return 1;
        }


        /// <summary>
        /// Same loop as Internal_Proc_Group, filling the messaging-ID list m_SkypeList.
        /// </summary>
        private int Internal_Proc_Skype(IntPtr fileH, ref PPWcxfRecord oneRecord)
        {
            int i;
            int cnt = PPWcxfNativeDll.GetFieldCount(fileH, "kWCXF_CDL1_Skype");
            IntPtr tmpField = IntPtr.Zero;
            StringBuilder text = new StringBuilder(4096);

            for (i = 0; i < cnt; i++)
            {
                tmpField = PPWcxfNativeDll.GetFieldObject_L1(fileH, "kWCXF_CDL1_Skype", i);
                if (tmpField != IntPtr.Zero)
                {
                    if (PPWcxfNativeDll.GetFieldPPCStringW(tmpField, text, 4096) == 1)
                    {
                        oneRecord.m_SkypeList.Add(text.ToString());
                    }
                }

            }

            return 1;
        }


        /// <summary>
        /// Addresses have three levels. Each top-level entry has work, home and other category
        /// objects, and each category holds a list of address sub-records with eight string parts.
        /// A sub-record is kept if any part reads, and an entry is kept if any of its sub-records
        /// is kept. For example, a work list with one sub-record holding only a city and one with
        /// nothing readable yields one work item, and the entry is appended.
        /// </summary>
        private int Internal_Proc_Address(IntPtr fileH, ref PPWcxfRecord oneRecord)
        {

            int i;
            int cnt = PPWcxfNativeDll.GetFieldCount(fileH, "kWCXF_CDL1_Address");
            IntPtr tmpField = IntPtr.Zero;
            StringBuilder text = new StringBuilder(4096);
            PPWcxf_Field_Address oneTmp;
            IntPtr tmpCDL2 = IntPtr.Zero;
            IntPtr adsL3Inst = IntPtr.Zero;
            // Entry-level flag, set when any sub-record in any category is kept.
            int allocSucc = 0;
            // Sub-record-level flag, set when any of the eight parts reads.
            int allocSucc_s = 0;

            int cntL3;
            int j;


            for (i = 0; i < cnt; i++)
            {
                tmpField = PPWcxfNativeDll.GetFieldObject_L1(fileH, "kWCXF_CDL1_Address", i);
                if (tmpField != IntPtr.Zero)
                {
                    oneTmp = new PPWcxf_Field_Address();
                    if (oneTmp != null)
                    {
                        // Reset for each entry so one entry's success cannot carry over to the
                        // next.
                        allocSucc = 0;
                        // A zero pointer means the entry has no work category, and the category is
                        // skipped.
                        tmpCDL2 = PPWcxfNativeDll.GetAddressL2_Object(tmpField, "kWCXF_CDL2_Address_Work");
                        if (tmpCDL2 != IntPtr.Zero)
                        {
                            // Number of work sub-records; zero or less means there is nothing to
                            // read.
                            cntL3 = PPWcxfNativeDll.GetAddressL3_AdrsL3PtrDQ_Count(tmpCDL2);
                            j = 0;
                            for (; j < cntL3; j++)
                            {
                                // Reset for each sub-record before its parts are read.
                                allocSucc_s = 0;
                                // A new object for each sub-record, so parts never carry over.
                                PPWcxf_Field_AddressL3 oneAdrsL3 = new PPWcxf_Field_AddressL3();
                                if (oneAdrsL3 != null)
                                {
                                    // A zero sub-record pointer skips that index, and the object
                                    // created above is dropped.
                                    adsL3Inst = PPWcxfNativeDll.GetAddressL3_AdrsL3PtrDQ_Object(tmpCDL2, j);
                                    if (adsL3Inst != IntPtr.Zero)
                                    {
                                        // Each part is optional. A failed read leaves the default
                                        // value and does not clear a flag set by an earlier part.
                                        if (PPWcxfNativeDll.GetAddressL3_AdrsL3_Field(adsL3Inst, "kWCXF_CDL3_Address_Street", text, 4096) == 1)
                                        {
                                            oneAdrsL3.m_Street = text.ToString();
                                            allocSucc_s = 1;
                                        }
                                        if (PPWcxfNativeDll.GetAddressL3_AdrsL3_Field(adsL3Inst, "kWCXF_CDL3_Address_City", text, 4096) == 1)
                                        {
                                            oneAdrsL3.m_City = text.ToString();
                                            allocSucc_s = 1;
                                        }
                                        if (PPWcxfNativeDll.GetAddressL3_AdrsL3_Field(adsL3Inst, "kWCXF_CDL3_Address_State", text, 4096) == 1)
                                        {
                                            oneAdrsL3.m_State = text.ToString();
                                            allocSucc_s = 1;
                                        }
                                        if (PPWcxfNativeDll.GetAddressL3_AdrsL3_Field(adsL3Inst, "kWCXF_CDL3_Address_ZIP", text, 4096) == 1)
                                        {
                                            oneAdrsL3.m_ZIP = text.ToString();
                                            allocSucc_s = 1;

                                        }
                                        if (PPWcxfNativeDll.GetAddressL3_AdrsL3_Field(adsL3Inst, "kWCXF_CDL3_Address_Country", text, 4096) == 1)
                                        {
                                            oneAdrsL3.m_Country = text.ToString();
                                            allocSucc_s = 1;
                                        }
                                        if (PPWcxfNativeDll.GetAddressL3_AdrsL3_Field(adsL3Inst, "kWCXF_CDL3_Address_CountryCode", text, 4096) == 1)
                                        {
                                            oneAdrsL3.m_CountryCode = text.ToString();
                                            allocSucc_s = 1;
                                        }
                                        if (PPWcxfNativeDll.GetAddressL3_AdrsL3_Field(adsL3Inst, "kWCXF_CDL3_Address_Format", text, 4096) == 1)
                                        {
                                            // Format is stored as text and parsed with
                                            // Convert.ToInt32; for example, "2" becomes 2. Text
                                            // that is not a base-10 integer throws
                                            // FormatException, or OverflowException outside the
                                            // Int32 range. Neither is caught, so GetOneCard stops
                                            // part-way through the card. The writer turns the int
                                            // back into text with ToString.
                                            oneAdrsL3.m_Format = Convert.ToInt32(text.ToString());
                                            allocSucc_s = 1;
                                        }
                                        if (PPWcxfNativeDll.GetAddressL3_AdrsL3_Field(adsL3Inst, "kWCXF_CDL3_Address_GPS", text, 4096) == 1)
                                        {
                                            oneAdrsL3.m_GPS = text.ToString();
                                            allocSucc_s = 1;
                                        }
                                        // Kept only if at least one part read, which also marks
                                        // the whole entry as worth keeping.
                                        if (allocSucc_s == 1)
                                        {
                                            oneTmp.m_Work.Add(oneAdrsL3);
                                            allocSucc = 1;
                                        }
                                    }
                                }
                            }
                            // Cleared after the loop; the value is not read again before the next
                            // category sets it.
                            adsL3Inst = IntPtr.Zero;
                        }

                        tmpCDL2 = IntPtr.Zero;
                        // Home sub-records go through the same steps as work and end up in m_Home.
                        tmpCDL2 = PPWcxfNativeDll.GetAddressL2_Object(tmpField, "kWCXF_CDL2_Address_Home");
                        if (tmpCDL2 != IntPtr.Zero)
                        {
                            cntL3 = PPWcxfNativeDll.GetAddressL3_AdrsL3PtrDQ_Count(tmpCDL2);
                            j = 0;
                            for (; j < cntL3; j++)
                            {
                                allocSucc_s = 0;
                                PPWcxf_Field_AddressL3 oneAdrsL3 = new PPWcxf_Field_AddressL3();
                                if (oneAdrsL3 != null)
                                {
                                    adsL3Inst = PPWcxfNativeDll.GetAddressL3_AdrsL3PtrDQ_Object(tmpCDL2, j);
                                    if (adsL3Inst != IntPtr.Zero)
                                    {
                                        if (PPWcxfNativeDll.GetAddressL3_AdrsL3_Field(adsL3Inst, "kWCXF_CDL3_Address_Street", text, 4096) == 1)
                                        {
                                            oneAdrsL3.m_Street = text.ToString();
                                            allocSucc_s = 1;
                                        }
                                        if (PPWcxfNativeDll.GetAddressL3_AdrsL3_Field(adsL3Inst, "kWCXF_CDL3_Address_City", text, 4096) == 1)
                                        {
                                            oneAdrsL3.m_City = text.ToString();
                                            allocSucc_s = 1;
                                        }
                                        if (PPWcxfNativeDll.GetAddressL3_AdrsL3_Field(adsL3Inst, "kWCXF_CDL3_Address_State", text, 4096) == 1)
                                        {
                                            oneAdrsL3.m_State = text.ToString();
                                            allocSucc_s = 1;
                                        }
                                        if (PPWcxfNativeDll.GetAddressL3_AdrsL3_Field(adsL3Inst, "kWCXF_CDL3_Address_ZIP", text, 4096) == 1)
                                        {
                                            oneAdrsL3.m_ZIP = text.ToString();
                                            allocSucc_s = 1;

                                        }
                                        if (PPWcxfNativeDll.GetAddressL3_AdrsL3_Field(adsL3Inst, "kWCXF_CDL3_Address_Country", text, 4096) == 1)
                                        {
                                            oneAdrsL3.m_Country = text.ToString();
                                            allocSucc_s = 1;
                                        }
                                        if (PPWcxfNativeDll.GetAddressL3_AdrsL3_Field(adsL3Inst, "kWCXF_CDL3_Address_CountryCode", text, 4096) == 1)
                                        {
                                            oneAdrsL3.m_CountryCode = text.ToString();
                                            allocSucc_s = 1;
                                        }
                                        if (PPWcxfNativeDll.GetAddressL3_AdrsL3_Field(adsL3Inst, "kWCXF_CDL3_Address_Format", text, 4096) == 1)
                                        {
                                            oneAdrsL3.m_Format = Convert.ToInt32(text.ToString());
                                            allocSucc_s = 1;
                                        }
                                        if (PPWcxfNativeDll.GetAddressL3_AdrsL3_Field(adsL3Inst, "kWCXF_CDL3_Address_GPS", text, 4096) == 1)
                                        {
                                            oneAdrsL3.m_GPS = text.ToString();
                                            allocSucc_s = 1;
                                        }
                                        if (allocSucc_s == 1)
                                        {
                                            oneTmp.m_Home.Add(oneAdrsL3);
                                            allocSucc = 1;
                                        }
                                    }
                                }
                            }
                            adsL3Inst = IntPtr.Zero;
                        }

                        tmpCDL2 = IntPtr.Zero;
                        // Other sub-records repeat the same steps and end up in m_Other.
                        tmpCDL2 = PPWcxfNativeDll.GetAddressL2_Object(tmpField, "kWCXF_CDL2_Address_Other");
                        if (tmpCDL2 != IntPtr.Zero)
                        {
                            cntL3 = PPWcxfNativeDll.GetAddressL3_AdrsL3PtrDQ_Count(tmpCDL2);
                            j = 0;
                            for (; j < cntL3; j++)
                            {
                                allocSucc_s = 0;
                                PPWcxf_Field_AddressL3 oneAdrsL3 = new PPWcxf_Field_AddressL3();
                                if (oneAdrsL3 != null)
                                {
                                    adsL3Inst = PPWcxfNativeDll.GetAddressL3_AdrsL3PtrDQ_Object(tmpCDL2, j);
                                    if (adsL3Inst != IntPtr.Zero)
                                    {
                                        if (PPWcxfNativeDll.GetAddressL3_AdrsL3_Field(adsL3Inst, "kWCXF_CDL3_Address_Street", text, 4096) == 1)
                                        {
                                            oneAdrsL3.m_Street = text.ToString();
                                            allocSucc_s = 1;
                                        }
                                        if (PPWcxfNativeDll.GetAddressL3_AdrsL3_Field(adsL3Inst, "kWCXF_CDL3_Address_City", text, 4096) == 1)
                                        {
                                            oneAdrsL3.m_City = text.ToString();
                                            allocSucc_s = 1;
                                        }
                                        if (PPWcxfNativeDll.GetAddressL3_AdrsL3_Field(adsL3Inst, "kWCXF_CDL3_Address_State", text, 4096) == 1)
                                        {
                                            oneAdrsL3.m_State = text.ToString();
                                            allocSucc_s = 1;
                                        }
                                        if (PPWcxfNativeDll.GetAddressL3_AdrsL3_Field(adsL3Inst, "kWCXF_CDL3_Address_ZIP", text, 4096) == 1)
                                        {
                                            oneAdrsL3.m_ZIP = text.ToString();
                                            allocSucc_s = 1;

                                        }
                                        if (PPWcxfNativeDll.GetAddressL3_AdrsL3_Field(adsL3Inst, "kWCXF_CDL3_Address_Country", text, 4096) == 1)
                                        {
                                            oneAdrsL3.m_Country = text.ToString();
                                            allocSucc_s = 1;
                                        }
                                        if (PPWcxfNativeDll.GetAddressL3_AdrsL3_Field(adsL3Inst, "kWCXF_CDL3_Address_CountryCode", text, 4096) == 1)
                                        {
                                            oneAdrsL3.m_CountryCode = text.ToString();
                                            allocSucc_s = 1;
                                        }
                                        if (PPWcxfNativeDll.GetAddressL3_AdrsL3_Field(adsL3Inst, "kWCXF_CDL3_Address_Format", text, 4096) == 1)
                                        {
                                            oneAdrsL3.m_Format = Convert.ToInt32(text.ToString());
                                            allocSucc_s = 1;
                                        }
                                        if (PPWcxfNativeDll.GetAddressL3_AdrsL3_Field(adsL3Inst, "kWCXF_CDL3_Address_GPS", text, 4096) == 1)
                                        {
                                            oneAdrsL3.m_GPS = text.ToString();
                                            allocSucc_s = 1;
                                        }
                                        if (allocSucc_s == 1)
                                        {
                                            oneTmp.m_Other.Add(oneAdrsL3);
                                            allocSucc = 1;
                                        }
                                    }
                                }
                            }
                            adsL3Inst = IntPtr.Zero;
                        }
                        // Entries with no kept sub-record in any category are dropped.
                        if (allocSucc == 1)
                        {
                            oneRecord.m_Address.Add(oneTmp);
                        }
                    }
                }
            }
            return 1;
        }


        /// <summary>
        /// Each e-mail entry has work, home and other categories, each a plain string list. Unlike
        /// phones, the category object is fetched first and its count is taken from that object
        /// with GetPPCStringWDQ_Count. An entry is appended only when at least one string in any
        /// category was read.
        /// </summary>
        private int Internal_Proc_Email(IntPtr fileH, ref PPWcxfRecord oneRecord)
        {
            int i;
            int cnt = PPWcxfNativeDll.GetFieldCount(fileH, "kWCXF_CDL1_Email");
            IntPtr tmpField = IntPtr.Zero;
            StringBuilder text = new StringBuilder(4096);
            PPWcxf_Field_Email oneTmp;
            IntPtr tmpCDL2 = IntPtr.Zero;

            int allocSucc = 0;
            int tmpCount;
            int j;

            for (i = 0; i < cnt; i++)
            {
                tmpField = PPWcxfNativeDll.GetFieldObject_L1(fileH, "kWCXF_CDL1_Email", i);
                if (tmpField != IntPtr.Zero)
                {
                    oneTmp = new PPWcxf_Field_Email();
                    if (oneTmp != null)
                    {
                        // Reset for each entry so an empty entry is not kept on an earlier entry's
                        // success.
                        allocSucc = 0;
                        // Zero means this category is absent for the entry, and it is skipped.
                        tmpCDL2 = PPWcxfNativeDll.GetEmailL2_Object(tmpField, "kWCXF_CDL2_Email_Work");
                        if (tmpCDL2 != IntPtr.Zero)
                        {
                            // The count comes from the list object itself; zero or less skips the
                            // loop.
                            tmpCount = PPWcxfNativeDll.GetPPCStringWDQ_Count(tmpCDL2);
                            if (tmpCount > 0)
                            {
                                j = 0;
                                for (; j < tmpCount; j++)
                                {
                                    // Only strings returned with 1 are added, and a failed index
                                    // does not stop the later ones.
                                    if (PPWcxfNativeDll.GetPPCStringWDQ_PPCString_Idx(tmpCDL2, j, text, 4096) == 1)
                                    {
                                        oneTmp.m_Work.Add(text.ToString());
                                        allocSucc = 1;
                                    }
                                }
                            }
                        }

                        tmpCDL2 = IntPtr.Zero;
                        // The home list, read with the same steps as work.
                        tmpCDL2 = PPWcxfNativeDll.GetEmailL2_Object(tmpField, "kWCXF_CDL2_Email_Home");
                        if (tmpCDL2 != IntPtr.Zero)
                        {
                            tmpCount = PPWcxfNativeDll.GetPPCStringWDQ_Count(tmpCDL2);
                            if (tmpCount > 0)
                            {
                                j = 0;
                                for (; j < tmpCount; j++)
                                {
                                    if (PPWcxfNativeDll.GetPPCStringWDQ_PPCString_Idx(tmpCDL2, j, text, 4096) == 1)
                                    {
                                        oneTmp.m_Home.Add(text.ToString());
                                        allocSucc = 1;
                                    }
                                }
                            }
                        }

                        tmpCDL2 = IntPtr.Zero;
                        // The other list, read with the same steps.
                        tmpCDL2 = PPWcxfNativeDll.GetEmailL2_Object(tmpField, "kWCXF_CDL2_Email_Other");
                        if (tmpCDL2 != IntPtr.Zero)
                        {
                            tmpCount = PPWcxfNativeDll.GetPPCStringWDQ_Count(tmpCDL2);
                            if (tmpCount > 0)
                            {
                                j = 0;
                                for (; j < tmpCount; j++)
                                {
                                    if (PPWcxfNativeDll.GetPPCStringWDQ_PPCString_Idx(tmpCDL2, j, text, 4096) == 1)
                                    {
                                        oneTmp.m_Other.Add(text.ToString());
                                        allocSucc = 1;
                                    }
                                }
                            }
                        }

                        // An entry with no readable address in any category is dropped.
                        if (allocSucc == 1)
                        {
                            oneRecord.m_Email.Add(oneTmp);
                        }
                    }
                }
            }

            return 1;
        }


        /// <summary>
        /// Same shape as Internal_Proc_Email, but over ten categories, each under its own
        /// second-level key and member list. Each category is fetched, counted and read by index in
        /// the same way. An entry is kept only if some category yielded a string.
        /// </summary>
        private int Internal_Proc_URL(IntPtr fileH, ref PPWcxfRecord oneRecord)
        {
            int i;
            int cnt = PPWcxfNativeDll.GetFieldCount(fileH, "kWCXF_CDL1_URL");
            IntPtr tmpField = IntPtr.Zero;
            StringBuilder text = new StringBuilder(4096);
            PPWcxf_Field_URL oneTmp;
            IntPtr tmpCDL2 = IntPtr.Zero;

            int allocSucc = 0;
            int tmpCount;
            int j;

            for (i = 0; i < cnt; i++)
            {
                tmpField = PPWcxfNativeDll.GetFieldObject_L1(fileH, "kWCXF_CDL1_URL", i);
                if (tmpField != IntPtr.Zero)
                {
                    oneTmp = new PPWcxf_Field_URL();
                    if (oneTmp != null)
                    {
                        // Reset for each entry.
                        allocSucc = 0;
                        // The first of the ten categories. Each block that follows differs only in
                        // its key and target list, in the order Internal_Write_URL writes them.
                        tmpCDL2 = PPWcxfNativeDll.GetURLL2_Object(tmpField, "kWCXF_CDL2_URL_HomePage");
                        if (tmpCDL2 != IntPtr.Zero)
                        {
                            tmpCount = PPWcxfNativeDll.GetPPCStringWDQ_Count(tmpCDL2);
                            if (tmpCount > 0)
                            {
                                j = 0;
                                for (; j < tmpCount; j++)
                                {
                                    if (PPWcxfNativeDll.GetPPCStringWDQ_PPCString_Idx(tmpCDL2, j, text, 4096) == 1)
                                    {
                                        oneTmp.m_HomePage.Add(text.ToString());
                                        allocSucc = 1;
                                    }
                                }
                            }
                        }

                        tmpCDL2 = IntPtr.Zero;
                        tmpCDL2 = PPWcxfNativeDll.GetURLL2_Object(tmpField, "kWCXF_CDL2_URL_Work");
                        if (tmpCDL2 != IntPtr.Zero)
                        {
                            tmpCount = PPWcxfNativeDll.GetPPCStringWDQ_Count(tmpCDL2);
                            if (tmpCount > 0)
                            {
                                j = 0;
                                for (; j < tmpCount; j++)
                                {
                                    if (PPWcxfNativeDll.GetPPCStringWDQ_PPCString_Idx(tmpCDL2, j, text, 4096) == 1)
                                    {
                                        oneTmp.m_Work.Add(text.ToString());
                                        allocSucc = 1;
                                    }
                                }
                            }
                        }

                        tmpCDL2 = IntPtr.Zero;
                        tmpCDL2 = PPWcxfNativeDll.GetURLL2_Object(tmpField, "kWCXF_CDL2_URL_Home");
                        if (tmpCDL2 != IntPtr.Zero)
                        {
                            tmpCount = PPWcxfNativeDll.GetPPCStringWDQ_Count(tmpCDL2);
                            if (tmpCount > 0)
                            {
                                j = 0;
                                for (; j < tmpCount; j++)
                                {
                                    if (PPWcxfNativeDll.GetPPCStringWDQ_PPCString_Idx(tmpCDL2, j, text, 4096) == 1)
                                    {
                                        oneTmp.m_Home.Add(text.ToString());
                                        allocSucc = 1;
                                    }
                                }
                            }
                        }

                        tmpCDL2 = IntPtr.Zero;
                        tmpCDL2 = PPWcxfNativeDll.GetURLL2_Object(tmpField, "kWCXF_CDL2_URL_Facebook");
                        if (tmpCDL2 != IntPtr.Zero)
                        {
                            tmpCount = PPWcxfNativeDll.GetPPCStringWDQ_Count(tmpCDL2);
                            if (tmpCount > 0)
                            {
                                j = 0;
                                for (; j < tmpCount; j++)
                                {
                                    if (PPWcxfNativeDll.GetPPCStringWDQ_PPCString_Idx(tmpCDL2, j, text, 4096) == 1)
                                    {
                                        oneTmp.m_Facebook.Add(text.ToString());
                                        allocSucc = 1;
                                    }
                                }
                            }
                        }

                        tmpCDL2 = IntPtr.Zero;
                        tmpCDL2 = PPWcxfNativeDll.GetURLL2_Object(tmpField, "kWCXF_CDL2_URL_Twitter");
                        if (tmpCDL2 != IntPtr.Zero)
                        {
                            tmpCount = PPWcxfNativeDll.GetPPCStringWDQ_Count(tmpCDL2);
                            if (tmpCount > 0)
                            {
                                j = 0;
                                for (; j < tmpCount; j++)
                                {
                                    if (PPWcxfNativeDll.GetPPCStringWDQ_PPCString_Idx(tmpCDL2, j, text, 4096) == 1)
                                    {
                                        oneTmp.m_Twitter.Add(text.ToString());
                                        allocSucc = 1;
                                    }
                                }
                            }
                        }

                        tmpCDL2 = IntPtr.Zero;
                        tmpCDL2 = PPWcxfNativeDll.GetURLL2_Object(tmpField, "kWCXF_CDL2_URL_Plurk");
                        if (tmpCDL2 != IntPtr.Zero)
                        {
                            tmpCount = PPWcxfNativeDll.GetPPCStringWDQ_Count(tmpCDL2);
                            if (tmpCount > 0)
                            {
                                j = 0;
                                for (; j < tmpCount; j++)
                                {
                                    if (PPWcxfNativeDll.GetPPCStringWDQ_PPCString_Idx(tmpCDL2, j, text, 4096) == 1)
                                    {
                                        oneTmp.m_Plurk.Add(text.ToString());
                                        allocSucc = 1;
                                    }
                                }
                            }
                        }

                        tmpCDL2 = IntPtr.Zero;
                        tmpCDL2 = PPWcxfNativeDll.GetURLL2_Object(tmpField, "kWCXF_CDL2_URL_LinkedIn");
                        if (tmpCDL2 != IntPtr.Zero)
                        {
                            tmpCount = PPWcxfNativeDll.GetPPCStringWDQ_Count(tmpCDL2);
                            if (tmpCount > 0)
                            {
                                j = 0;
                                for (; j < tmpCount; j++)
                                {
                                    if (PPWcxfNativeDll.GetPPCStringWDQ_PPCString_Idx(tmpCDL2, j, text, 4096) == 1)
                                    {
                                        oneTmp.m_LinkedIn.Add(text.ToString());
                                        allocSucc = 1;
                                    }
                                }
                            }
                        }

                        tmpCDL2 = IntPtr.Zero;
                        tmpCDL2 = PPWcxfNativeDll.GetURLL2_Object(tmpField, "kWCXF_CDL2_URL_Other");
                        if (tmpCDL2 != IntPtr.Zero)
                        {
                            tmpCount = PPWcxfNativeDll.GetPPCStringWDQ_Count(tmpCDL2);
                            if (tmpCount > 0)
                            {
                                j = 0;
                                for (; j < tmpCount; j++)
                                {
                                    if (PPWcxfNativeDll.GetPPCStringWDQ_PPCString_Idx(tmpCDL2, j, text, 4096) == 1)
                                    {
                                        oneTmp.m_Other.Add(text.ToString());
                                        allocSucc = 1;
                                    }
                                }
                            }
                        }

                        tmpCDL2 = IntPtr.Zero;
                        tmpCDL2 = PPWcxfNativeDll.GetURLL2_Object(tmpField, "kWCXF_CDL2_URL_Blog");
                        if (tmpCDL2 != IntPtr.Zero)
                        {
                            tmpCount = PPWcxfNativeDll.GetPPCStringWDQ_Count(tmpCDL2);
                            if (tmpCount > 0)
                            {
                                j = 0;
                                for (; j < tmpCount; j++)
                                {
                                    if (PPWcxfNativeDll.GetPPCStringWDQ_PPCString_Idx(tmpCDL2, j, text, 4096) == 1)
                                    {
                                        oneTmp.m_Blog.Add(text.ToString());
                                        allocSucc = 1;
                                    }
                                }
                            }
                        }

                        tmpCDL2 = IntPtr.Zero;
                        tmpCDL2 = PPWcxfNativeDll.GetURLL2_Object(tmpField, "kWCXF_CDL2_URL_Profile");
                        if (tmpCDL2 != IntPtr.Zero)
                        {
                            tmpCount = PPWcxfNativeDll.GetPPCStringWDQ_Count(tmpCDL2);
                            if (tmpCount > 0)
                            {
                                j = 0;
                                for (; j < tmpCount; j++)
                                {
                                    if (PPWcxfNativeDll.GetPPCStringWDQ_PPCString_Idx(tmpCDL2, j, text, 4096) == 1)
                                    {
                                        oneTmp.m_Profile.Add(text.ToString());
                                        allocSucc = 1;
                                    }
                                }
                            }
                        }

                        // Entries where no category yielded a string are dropped.
                        if (allocSucc == 1)
                        {
                            oneRecord.m_URL.Add(oneTmp);
                        }
                    }
                }
            }

            return 1;
        }


        /// <summary>
        /// Instant-message entries are the deepest structure. Each top-level entry has work, home
        /// and other categories, each category holds a list of sub-records, and each sub-record has
        /// seven per-service string lists looked up by third-level key. A sub-record is kept if any
        /// of its lists gains a string, and the entry if any sub-record is kept. For example, one
        /// work sub-record with a single readable ID under one service keeps both.
        /// </summary>
        private int Internal_Proc_IM(IntPtr fileH, ref PPWcxfRecord oneRecord)
        {

            int i;
            int cnt = PPWcxfNativeDll.GetFieldCount(fileH, "kWCXF_CDL1_InstantMessage");
            IntPtr tmpField = IntPtr.Zero;
            StringBuilder text = new StringBuilder(4096);
            PPWcxf_Field_IM oneTmp;
            IntPtr tmpCDL2 = IntPtr.Zero;
            IntPtr iml3Inst = IntPtr.Zero;
            IntPtr imTypeL3Inst = IntPtr.Zero;

            // Entry-level flag.
            int allocSucc = 0;
            // Sub-record-level flag, reset for each sub-record.
            int allocSucc_s = 0;
            int cntL3;
            int j;
            int cntIMTypePtrDQ;
            int k;
            PPWcxf_Field_IML3 oneIML3;

            for (i = 0; i < cnt; i++)
            {
                tmpField = PPWcxfNativeDll.GetFieldObject_L1(fileH, "kWCXF_CDL1_InstantMessage", i);
                if(tmpField != IntPtr.Zero)
                {
                    oneTmp = new PPWcxf_Field_IM();
                    if(oneTmp != null)
                    {
                        // Reset for each entry.
                        allocSucc = 0;
                        // Zero means this entry has no work category.
                        tmpCDL2 = PPWcxfNativeDll.GetIML2_Object(tmpField, "kWCXF_CDL2_IM_Work");
                        if(tmpCDL2 != IntPtr.Zero)
                        {
                            // Number of work sub-records.
                            cntL3 = PPWcxfNativeDll.GetIML3_IML3PtrDQ_Count(tmpCDL2);
                            j = 0;
                            for(; j < cntL3; j++)
                            {
                                allocSucc_s = 0;
                                // A fresh sub-record each time, so its lists never carry over from
                                // the previous one.
                                oneIML3 = new PPWcxf_Field_IML3();
                                if (oneIML3 != null)
                                {
                                    // A zero pointer means there is nothing to read; the flag
                                    // stays 0 and the sub-record is not added.
                                    iml3Inst = PPWcxfNativeDll.GetIML3_IML3PtrDQ_Object(tmpCDL2, j);
                                    if (iml3Inst != IntPtr.Zero)
                                    {
                                        // Each per-service list is its own object. Zero means this
                                        // sub-record has no list for that service.
                                        imTypeL3Inst = PPWcxfNativeDll.GetIML3_IML3PtrDQ_Object_Field(iml3Inst, "kWCXF_CDL3_IM_AIM");
                                        if (imTypeL3Inst != IntPtr.Zero)
                                        {
                                            // The count comes from the list object, and zero skips
                                            // it.
                                            cntIMTypePtrDQ = PPWcxfNativeDll.GetPPCStringWDQ_Count(imTypeL3Inst);
                                            if (cntIMTypePtrDQ > 0)
                                            {
                                                k = 0;
                                                for (; k < cntIMTypePtrDQ; k++)
                                                {
                                                    // Each string read with 1 is appended and marks the
                                                    // sub-record as kept.
                                                    if (PPWcxfNativeDll.GetPPCStringWDQ_PPCString_Idx(imTypeL3Inst, k, text, 4096) == 1)
                                                    {
                                                        oneIML3.m_AIM.Add(text.ToString());
                                                        allocSucc_s = 1;
                                                    }
                                                }
                                            }
                                        }

                                        // The next six services repeat the same steps, each with
                                        // its own key and member list, in the order
                                        // Internal_Write_IM_Copy_L3 writes them.
                                        imTypeL3Inst = PPWcxfNativeDll.GetIML3_IML3PtrDQ_Object_Field(iml3Inst, "kWCXF_CDL3_IM_YahooMessenger");
                                        if (imTypeL3Inst != IntPtr.Zero)
                                        {
                                            cntIMTypePtrDQ = PPWcxfNativeDll.GetPPCStringWDQ_Count(imTypeL3Inst);
                                            if (cntIMTypePtrDQ > 0)
                                            {
                                                k = 0;
                                                for (; k < cntIMTypePtrDQ; k++)
                                                {
                                                    if (PPWcxfNativeDll.GetPPCStringWDQ_PPCString_Idx(imTypeL3Inst, k, text, 4096) == 1)
                                                    {
                                                        oneIML3.m_YahooMessenger.Add(text.ToString());
                                                        allocSucc_s = 1;
                                                    }
                                                }
                                            }
                                        }

                                        imTypeL3Inst = PPWcxfNativeDll.GetIML3_IML3PtrDQ_Object_Field(iml3Inst, "kWCXF_CDL3_IM_MSN");
                                        if (imTypeL3Inst != IntPtr.Zero)
                                        {
                                            cntIMTypePtrDQ = PPWcxfNativeDll.GetPPCStringWDQ_Count(imTypeL3Inst);
                                            if (cntIMTypePtrDQ > 0)
                                            {
                                                k = 0;
                                                for (; k < cntIMTypePtrDQ; k++)
                                                {
                                                    if (PPWcxfNativeDll.GetPPCStringWDQ_PPCString_Idx(imTypeL3Inst, k, text, 4096) == 1)
                                                    {
                                                        oneIML3.m_MSN.Add(text.ToString());
                                                        allocSucc_s = 1;
                                                    }
                                                }
                                            }
                                        }


                                        imTypeL3Inst = PPWcxfNativeDll.GetIML3_IML3PtrDQ_Object_Field(iml3Inst, "kWCXF_CDL3_IM_ICQ");
                                        if (imTypeL3Inst != IntPtr.Zero)
                                        {
                                            cntIMTypePtrDQ = PPWcxfNativeDll.GetPPCStringWDQ_Count(imTypeL3Inst);
                                            if (cntIMTypePtrDQ > 0)
                                            {
                                                k = 0;
                                                for (; k < cntIMTypePtrDQ; k++)
                                                {
                                                    if (PPWcxfNativeDll.GetPPCStringWDQ_PPCString_Idx(imTypeL3Inst, k, text, 4096) == 1)
                                                    {
                                                        oneIML3.m_ICQ.Add(text.ToString());
                                                        allocSucc_s = 1;
                                                    }
                                                }
                                            }
                                        }


                                        imTypeL3Inst = PPWcxfNativeDll.GetIML3_IML3PtrDQ_Object_Field(iml3Inst, "kWCXF_CDL3_IM_Jabber");
                                        if (imTypeL3Inst != IntPtr.Zero)
                                        {
                                            cntIMTypePtrDQ = PPWcxfNativeDll.GetPPCStringWDQ_Count(imTypeL3Inst);
                                            if (cntIMTypePtrDQ > 0)
                                            {
                                                k = 0;
                                                for (; k < cntIMTypePtrDQ; k++)
                                                {
                                                    if (PPWcxfNativeDll.GetPPCStringWDQ_PPCString_Idx(imTypeL3Inst, k, text, 4096) == 1)
                                                    {
                                                        oneIML3.m_Jabber.Add(text.ToString());
                                                        allocSucc_s = 1;
                                                    }
                                                }
                                            }
                                        }


                                        imTypeL3Inst = PPWcxfNativeDll.GetIML3_IML3PtrDQ_Object_Field(iml3Inst, "kWCXF_CDL3_IM_QQ");
                                        if (imTypeL3Inst != IntPtr.Zero)
                                        {
                                            cntIMTypePtrDQ = PPWcxfNativeDll.GetPPCStringWDQ_Count(imTypeL3Inst);
                                            if (cntIMTypePtrDQ > 0)
                                            {
                                                k = 0;
                                                for (; k < cntIMTypePtrDQ; k++)
                                                {
                                                    if (PPWcxfNativeDll.GetPPCStringWDQ_PPCString_Idx(imTypeL3Inst, k, text, 4096) == 1)
                                                    {
                                                        oneIML3.m_QQ.Add(text.ToString());
                                                        allocSucc_s = 1;
                                                    }
                                                }
                                            }
                                        }


                                        imTypeL3Inst = PPWcxfNativeDll.GetIML3_IML3PtrDQ_Object_Field(iml3Inst, "kWCXF_CDL3_IM_GoogleTalk");
                                        if (imTypeL3Inst != IntPtr.Zero)
                                        {
                                            cntIMTypePtrDQ = PPWcxfNativeDll.GetPPCStringWDQ_Count(imTypeL3Inst);
                                            if (cntIMTypePtrDQ > 0)
                                            {
                                                k = 0;
                                                for (; k < cntIMTypePtrDQ; k++)
                                                {
                                                    if (PPWcxfNativeDll.GetPPCStringWDQ_PPCString_Idx(imTypeL3Inst, k, text, 4096) == 1)
                                                    {
                                                        oneIML3.m_GoogleTalk.Add(text.ToString());
                                                        allocSucc_s = 1;
                                                    }
                                                }
                                            }
                                        }

                                    }

                                    // Checked outside the pointer test, so a zero sub-record
                                    // pointer just leaves the flag at 0.
                                    if (allocSucc_s == 1)
                                    {
                                        oneTmp.m_Work.Add(oneIML3);
                                        allocSucc = 1;
                                    }
                                }

                            }
                            // Cleared after the loop; not read again before the next category sets
                            // it.
                            iml3Inst = IntPtr.Zero;
                        }

                        tmpCDL2 = IntPtr.Zero;
                        // Home sub-records repeat the work steps and end up in m_Home.
                        tmpCDL2 = PPWcxfNativeDll.GetIML2_Object(tmpField, "kWCXF_CDL2_IM_Home");
                        if (tmpCDL2 != IntPtr.Zero)
                        {
                            cntL3 = PPWcxfNativeDll.GetIML3_IML3PtrDQ_Count(tmpCDL2);
                            j = 0;
                            for (; j < cntL3; j++)
                            {
                                allocSucc_s = 0;
                                oneIML3 = new PPWcxf_Field_IML3();
                                if (oneIML3 != null)
                                {
                                    iml3Inst = PPWcxfNativeDll.GetIML3_IML3PtrDQ_Object(tmpCDL2, j);
                                    if (iml3Inst != IntPtr.Zero)
                                    {
                                        imTypeL3Inst = PPWcxfNativeDll.GetIML3_IML3PtrDQ_Object_Field(iml3Inst, "kWCXF_CDL3_IM_AIM");
                                        if (imTypeL3Inst != IntPtr.Zero)
                                        {
                                            cntIMTypePtrDQ = PPWcxfNativeDll.GetPPCStringWDQ_Count(imTypeL3Inst);
                                            if (cntIMTypePtrDQ > 0)
                                            {
                                                k = 0;
                                                for (; k < cntIMTypePtrDQ; k++)
                                                {
                                                    if (PPWcxfNativeDll.GetPPCStringWDQ_PPCString_Idx(imTypeL3Inst, k, text, 4096) == 1)
                                                    {
                                                        oneIML3.m_AIM.Add(text.ToString());
                                                        allocSucc_s = 1;
                                                    }
                                                }
                                            }
                                        }

                                        imTypeL3Inst = PPWcxfNativeDll.GetIML3_IML3PtrDQ_Object_Field(iml3Inst, "kWCXF_CDL3_IM_YahooMessenger");
                                        if (imTypeL3Inst != IntPtr.Zero)
                                        {
                                            cntIMTypePtrDQ = PPWcxfNativeDll.GetPPCStringWDQ_Count(imTypeL3Inst);
                                            if (cntIMTypePtrDQ > 0)
                                            {
                                                k = 0;
                                                for (; k < cntIMTypePtrDQ; k++)
                                                {
                                                    if (PPWcxfNativeDll.GetPPCStringWDQ_PPCString_Idx(imTypeL3Inst, k, text, 4096) == 1)
                                                    {
                                                        oneIML3.m_YahooMessenger.Add(text.ToString());
                                                        allocSucc_s = 1;
                                                    }
                                                }
                                            }
                                        }

                                        imTypeL3Inst = PPWcxfNativeDll.GetIML3_IML3PtrDQ_Object_Field(iml3Inst, "kWCXF_CDL3_IM_MSN");
                                        if (imTypeL3Inst != IntPtr.Zero)
                                        {
                                            cntIMTypePtrDQ = PPWcxfNativeDll.GetPPCStringWDQ_Count(imTypeL3Inst);
                                            if (cntIMTypePtrDQ > 0)
                                            {
                                                k = 0;
                                                for (; k < cntIMTypePtrDQ; k++)
                                                {
                                                    if (PPWcxfNativeDll.GetPPCStringWDQ_PPCString_Idx(imTypeL3Inst, k, text, 4096) == 1)
                                                    {
                                                        oneIML3.m_MSN.Add(text.ToString());
                                                        allocSucc_s = 1;
                                                    }
                                                }
                                            }
                                        }


                                        imTypeL3Inst = PPWcxfNativeDll.GetIML3_IML3PtrDQ_Object_Field(iml3Inst, "kWCXF_CDL3_IM_ICQ");
                                        if (imTypeL3Inst != IntPtr.Zero)
                                        {
                                            cntIMTypePtrDQ = PPWcxfNativeDll.GetPPCStringWDQ_Count(imTypeL3Inst);
                                            if (cntIMTypePtrDQ > 0)
                                            {
                                                k = 0;
                                                for (; k < cntIMTypePtrDQ; k++)
                                                {
                                                    if (PPWcxfNativeDll.GetPPCStringWDQ_PPCString_Idx(imTypeL3Inst, k, text, 4096) == 1)
                                                    {
                                                        oneIML3.m_ICQ.Add(text.ToString());
                                                        allocSucc_s = 1;
                                                    }
                                                }
                                            }
                                        }


                                        imTypeL3Inst = PPWcxfNativeDll.GetIML3_IML3PtrDQ_Object_Field(iml3Inst, "kWCXF_CDL3_IM_Jabber");
                                        if (imTypeL3Inst != IntPtr.Zero)
                                        {
                                            cntIMTypePtrDQ = PPWcxfNativeDll.GetPPCStringWDQ_Count(imTypeL3Inst);
                                            if (cntIMTypePtrDQ > 0)
                                            {
                                                k = 0;
                                                for (; k < cntIMTypePtrDQ; k++)
                                                {
                                                    if (PPWcxfNativeDll.GetPPCStringWDQ_PPCString_Idx(imTypeL3Inst, k, text, 4096) == 1)
                                                    {
                                                        oneIML3.m_Jabber.Add(text.ToString());
                                                        allocSucc_s = 1;
                                                    }
                                                }
                                            }
                                        }


                                        imTypeL3Inst = PPWcxfNativeDll.GetIML3_IML3PtrDQ_Object_Field(iml3Inst, "kWCXF_CDL3_IM_QQ");
                                        if (imTypeL3Inst != IntPtr.Zero)
                                        {
                                            cntIMTypePtrDQ = PPWcxfNativeDll.GetPPCStringWDQ_Count(imTypeL3Inst);
                                            if (cntIMTypePtrDQ > 0)
                                            {
                                                k = 0;
                                                for (; k < cntIMTypePtrDQ; k++)
                                                {
                                                    if (PPWcxfNativeDll.GetPPCStringWDQ_PPCString_Idx(imTypeL3Inst, k, text, 4096) == 1)
                                                    {
                                                        oneIML3.m_QQ.Add(text.ToString());
                                                        allocSucc_s = 1;
                                                    }
                                                }
                                            }
                                        }


                                        imTypeL3Inst = PPWcxfNativeDll.GetIML3_IML3PtrDQ_Object_Field(iml3Inst, "kWCXF_CDL3_IM_GoogleTalk");
                                        if (imTypeL3Inst != IntPtr.Zero)
                                        {
                                            cntIMTypePtrDQ = PPWcxfNativeDll.GetPPCStringWDQ_Count(imTypeL3Inst);
                                            if (cntIMTypePtrDQ > 0)
                                            {
                                                k = 0;
                                                for (; k < cntIMTypePtrDQ; k++)
                                                {
                                                    if (PPWcxfNativeDll.GetPPCStringWDQ_PPCString_Idx(imTypeL3Inst, k, text, 4096) == 1)
                                                    {
                                                        oneIML3.m_GoogleTalk.Add(text.ToString());
                                                        allocSucc_s = 1;
                                                    }
                                                }
                                            }
                                        }

                                    }

                                    if (allocSucc_s == 1)
                                    {
                                        oneTmp.m_Home.Add(oneIML3);
                                        allocSucc = 1;
                                    }
                                }

                            }
                            iml3Inst = IntPtr.Zero;
                        }

                        tmpCDL2 = IntPtr.Zero;
                        // Other sub-records repeat the same steps and end up in m_Other.
                        tmpCDL2 = PPWcxfNativeDll.GetIML2_Object(tmpField, "kWCXF_CDL2_IM_Other");
                        if (tmpCDL2 != IntPtr.Zero)
                        {
                            cntL3 = PPWcxfNativeDll.GetIML3_IML3PtrDQ_Count(tmpCDL2);
                            j = 0;
                            for (; j < cntL3; j++)
                            {
                                allocSucc_s = 0;
                                oneIML3 = new PPWcxf_Field_IML3();
                                if (oneIML3 != null)
                                {
                                    iml3Inst = PPWcxfNativeDll.GetIML3_IML3PtrDQ_Object(tmpCDL2, j);
                                    if (iml3Inst != IntPtr.Zero)
                                    {
                                        imTypeL3Inst = PPWcxfNativeDll.GetIML3_IML3PtrDQ_Object_Field(iml3Inst, "kWCXF_CDL3_IM_AIM");
                                        if (imTypeL3Inst != IntPtr.Zero)
                                        {
                                            cntIMTypePtrDQ = PPWcxfNativeDll.GetPPCStringWDQ_Count(imTypeL3Inst);
                                            if (cntIMTypePtrDQ > 0)
                                            {
                                                k = 0;
                                                for (; k < cntIMTypePtrDQ; k++)
                                                {
                                                    if (PPWcxfNativeDll.GetPPCStringWDQ_PPCString_Idx(imTypeL3Inst, k, text, 4096) == 1)
                                                    {
                                                        oneIML3.m_AIM.Add(text.ToString());
                                                        allocSucc_s = 1;
                                                    }
                                                }
                                            }
                                        }

                                        imTypeL3Inst = PPWcxfNativeDll.GetIML3_IML3PtrDQ_Object_Field(iml3Inst, "kWCXF_CDL3_IM_YahooMessenger");
                                        if (imTypeL3Inst != IntPtr.Zero)
                                        {
                                            cntIMTypePtrDQ = PPWcxfNativeDll.GetPPCStringWDQ_Count(imTypeL3Inst);
                                            if (cntIMTypePtrDQ > 0)
                                            {
                                                k = 0;
                                                for (; k < cntIMTypePtrDQ; k++)
                                                {
                                                    if (PPWcxfNativeDll.GetPPCStringWDQ_PPCString_Idx(imTypeL3Inst, k, text, 4096) == 1)
                                                    {
                                                        oneIML3.m_YahooMessenger.Add(text.ToString());
                                                        allocSucc_s = 1;
                                                    }
                                                }
                                            }
                                        }

                                        imTypeL3Inst = PPWcxfNativeDll.GetIML3_IML3PtrDQ_Object_Field(iml3Inst, "kWCXF_CDL3_IM_MSN");
                                        if (imTypeL3Inst != IntPtr.Zero)
                                        {
                                            cntIMTypePtrDQ = PPWcxfNativeDll.GetPPCStringWDQ_Count(imTypeL3Inst);
                                            if (cntIMTypePtrDQ > 0)
                                            {
                                                k = 0;
                                                for (; k < cntIMTypePtrDQ; k++)
                                                {
                                                    if (PPWcxfNativeDll.GetPPCStringWDQ_PPCString_Idx(imTypeL3Inst, k, text, 4096) == 1)
                                                    {
                                                        oneIML3.m_MSN.Add(text.ToString());
                                                        allocSucc_s = 1;
                                                    }
                                                }
                                            }
                                        }


                                        imTypeL3Inst = PPWcxfNativeDll.GetIML3_IML3PtrDQ_Object_Field(iml3Inst, "kWCXF_CDL3_IM_ICQ");
                                        if (imTypeL3Inst != IntPtr.Zero)
                                        {
                                            cntIMTypePtrDQ = PPWcxfNativeDll.GetPPCStringWDQ_Count(imTypeL3Inst);
                                            if (cntIMTypePtrDQ > 0)
                                            {
                                                k = 0;
                                                for (; k < cntIMTypePtrDQ; k++)
                                                {
                                                    if (PPWcxfNativeDll.GetPPCStringWDQ_PPCString_Idx(imTypeL3Inst, k, text, 4096) == 1)
                                                    {
                                                        oneIML3.m_ICQ.Add(text.ToString());
                                                        allocSucc_s = 1;
                                                    }
                                                }
                                            }
                                        }


                                        imTypeL3Inst = PPWcxfNativeDll.GetIML3_IML3PtrDQ_Object_Field(iml3Inst, "kWCXF_CDL3_IM_Jabber");
                                        if (imTypeL3Inst != IntPtr.Zero)
                                        {
                                            cntIMTypePtrDQ = PPWcxfNativeDll.GetPPCStringWDQ_Count(imTypeL3Inst);
                                            if (cntIMTypePtrDQ > 0)
                                            {
                                                k = 0;
                                                for (; k < cntIMTypePtrDQ; k++)
                                                {
                                                    if (PPWcxfNativeDll.GetPPCStringWDQ_PPCString_Idx(imTypeL3Inst, k, text, 4096) == 1)
                                                    {
                                                        oneIML3.m_Jabber.Add(text.ToString());
                                                        allocSucc_s = 1;
                                                    }
                                                }
                                            }
                                        }


                                        imTypeL3Inst = PPWcxfNativeDll.GetIML3_IML3PtrDQ_Object_Field(iml3Inst, "kWCXF_CDL3_IM_QQ");
                                        if (imTypeL3Inst != IntPtr.Zero)
                                        {
                                            cntIMTypePtrDQ = PPWcxfNativeDll.GetPPCStringWDQ_Count(imTypeL3Inst);
                                            if (cntIMTypePtrDQ > 0)
                                            {
                                                k = 0;
                                                for (; k < cntIMTypePtrDQ; k++)
                                                {
                                                    if (PPWcxfNativeDll.GetPPCStringWDQ_PPCString_Idx(imTypeL3Inst, k, text, 4096) == 1)
                                                    {
                                                        oneIML3.m_QQ.Add(text.ToString());
                                                        allocSucc_s = 1;
                                                    }
                                                }
                                            }
                                        }


                                        imTypeL3Inst = PPWcxfNativeDll.GetIML3_IML3PtrDQ_Object_Field(iml3Inst, "kWCXF_CDL3_IM_GoogleTalk");
                                        if (imTypeL3Inst != IntPtr.Zero)
                                        {
                                            cntIMTypePtrDQ = PPWcxfNativeDll.GetPPCStringWDQ_Count(imTypeL3Inst);
                                            if (cntIMTypePtrDQ > 0)
                                            {
                                                k = 0;
                                                for (; k < cntIMTypePtrDQ; k++)
                                                {
                                                    if (PPWcxfNativeDll.GetPPCStringWDQ_PPCString_Idx(imTypeL3Inst, k, text, 4096) == 1)
                                                    {
                                                        oneIML3.m_GoogleTalk.Add(text.ToString());
                                                        allocSucc_s = 1;
                                                    }
                                                }
                                            }
                                        }

                                    }

                                    if (allocSucc_s == 1)
                                    {
                                        oneTmp.m_Other.Add(oneIML3);
                                        allocSucc = 1;
                                    }
                                }

                            }
                            iml3Inst = IntPtr.Zero;
                        }

                        // Entries with no kept sub-record are dropped.
                        if (allocSucc == 1)
                        {
                            oneRecord.m_IM.Add(oneTmp);
                        }
                    }
                }

            }

            return 1; 
        }


        /// <summary>
        /// Each date entry has an anniversary category and an other category, each a list of native
        /// date objects. Each date's six parts are read by index 1 to 6 into a
        /// PPWcxf_Field_DateType. Any date with a non-zero pointer counts whatever its values,
        /// because unlike the string readers there is no per-value success check. An entry is
        /// appended if either list produced a date.
        /// </summary>
        private int Internal_Proc_Date(IntPtr fileH, ref PPWcxfRecord oneRecord)
        {
            int i;
            int cnt = PPWcxfNativeDll.GetFieldCount(fileH, "kWCXF_CDL1_Date");
            IntPtr tmpField = IntPtr.Zero;
            IntPtr tmpCDL2 = IntPtr.Zero;
            IntPtr oneDate = IntPtr.Zero;
            StringBuilder text = new StringBuilder(4096);
            int allocSucc = 0;
            int tmpCount;
            int j;

            for (i = 0; i < cnt; i++)
            {
                tmpField = PPWcxfNativeDll.GetFieldObject_L1(fileH, "kWCXF_CDL1_Date", i);
                if (tmpField != IntPtr.Zero)
                {
                    // Reset for each entry before either category is read.
                    allocSucc = 0;
                    PPWcxf_Field_Date oneTmp = new PPWcxf_Field_Date();
                    if (oneTmp != null)
                    {
                        // Zero means there is no anniversary list.
                        tmpCDL2 = PPWcxfNativeDll.GetDateL2_Object(tmpField, "kWCXF_CDL2_Date_Anniversary");
                        if (tmpCDL2 != IntPtr.Zero)
                        {
                            // Number of date objects in the list.
                            tmpCount = PPWcxfNativeDll.GetPPDatePtrDQ_Count(tmpCDL2);
                            j = 0;
                            for (; j < tmpCount; j++)
                            {
                                // A new object for each date, so dates never share parts.
                                PPWcxf_Field_DateType onePPDate = new PPWcxf_Field_DateType();
                                if (onePPDate != null)
                                {
                                    // A zero pointer skips index j.
                                    oneDate = PPWcxfNativeDll.GetPPDatePtrDQ_PPDate_Idx(tmpCDL2, j);
                                    if (oneDate != IntPtr.Zero)
                                    {
                                        // Indexes 1 to 6 map to year, month, day, hour, minute and
                                        // second, the same numbering the header and the writer
                                        // use.
                                        onePPDate.m_Year = PPWcxfNativeDll.Get_PPDate_Data(oneDate, 1);
                                        onePPDate.m_Month = PPWcxfNativeDll.Get_PPDate_Data(oneDate, 2);
                                        onePPDate.m_Day = PPWcxfNativeDll.Get_PPDate_Data(oneDate, 3);
                                        onePPDate.m_Hour = PPWcxfNativeDll.Get_PPDate_Data(oneDate, 4);
                                        onePPDate.m_Minute = PPWcxfNativeDll.Get_PPDate_Data(oneDate, 5);
                                        onePPDate.m_Second = PPWcxfNativeDll.Get_PPDate_Data(oneDate, 6);
                                        oneTmp.m_Anniversary.Add(onePPDate);
                                        // Any fetched date marks the entry as kept.
                                        allocSucc = 1;
                                    }
                                }
                            }
                        }

                        // Other dates follow the same steps and end up in m_Other.
                        tmpCDL2 = PPWcxfNativeDll.GetDateL2_Object(tmpField, "kWCXF_CDL2_Date_Other");
                        if (tmpCDL2 != IntPtr.Zero)
                        {
                            tmpCount = PPWcxfNativeDll.GetPPDatePtrDQ_Count(tmpCDL2);
                            j = 0;
                            for (; j < tmpCount; j++)
                            {
                                PPWcxf_Field_DateType onePPDate = new PPWcxf_Field_DateType();
                                if (onePPDate != null)
                                {
                                    oneDate = PPWcxfNativeDll.GetPPDatePtrDQ_PPDate_Idx(tmpCDL2, j);
                                    if (oneDate != IntPtr.Zero)
                                    {
                                        onePPDate.m_Year = PPWcxfNativeDll.Get_PPDate_Data(oneDate, 1);
                                        onePPDate.m_Month = PPWcxfNativeDll.Get_PPDate_Data(oneDate, 2);
                                        onePPDate.m_Day = PPWcxfNativeDll.Get_PPDate_Data(oneDate, 3);
                                        onePPDate.m_Hour = PPWcxfNativeDll.Get_PPDate_Data(oneDate, 4);
                                        onePPDate.m_Minute = PPWcxfNativeDll.Get_PPDate_Data(oneDate, 5);
                                        onePPDate.m_Second = PPWcxfNativeDll.Get_PPDate_Data(oneDate, 6);
                                        oneTmp.m_Other.Add(onePPDate);
                                        allocSucc = 1;
                                    }
                                }
                            }
                        }

                        // Dropped if neither category had a date object.
                        if (allocSucc == 1)
                        {
                            oneRecord.m_Date.Add(oneTmp);
                        }
                    }
                }
            }

            return 1; 
        }


        /// <summary>
        /// Same loop as Internal_Proc_Group, filling m_OtherList.
        /// </summary>
        private int Internal_Proc_Other(IntPtr fileH, ref PPWcxfRecord oneRecord)
        {
            int i;
            int cnt = PPWcxfNativeDll.GetFieldCount(fileH, "kWCXF_CDL1_Other");
            IntPtr tmpField = IntPtr.Zero;
            StringBuilder text = new StringBuilder(4096);
            for (i = 0; i < cnt; i++ )
            {
                tmpField = PPWcxfNativeDll.GetFieldObject_L1(fileH, "kWCXF_CDL1_Other", i);
                if (tmpField != IntPtr.Zero)
                {
                    if ( PPWcxfNativeDll.GetFieldPPCStringW(tmpField, text, 4096) == 1 )
                    {
                        oneRecord.m_OtherList.Add(text.ToString());
                    }
                }
            }
            return 1;
        }


        /// <summary>
        /// The note has no fixed limit. Its length is asked for first and the buffer is sized from
        /// it, so long notes are not cut at 4096 like the other strings. A length of 0 or less
        /// leaves m_Note as it was.
        /// </summary>
        private int Internal_Proc_Note(IntPtr fileH, ref PPWcxfRecord oneRecord)
        {
            int tmpLen = 0;

            tmpLen = PPWcxfNativeDll.Get_SF_Note_Length(fileH);
            if (tmpLen > 0)
            {
                // Allows two units beyond the reported length; for example, a reported length of
                // 120 gives capacity 122, and the same 122 is passed as the size below.
                StringBuilder text = new StringBuilder(tmpLen + 2);
                if (text != null)
                {
                    // Assigned only when the read returns 1.
                    if (PPWcxfNativeDll.Get_SF_Note(fileH, text, tmpLen + 2) == 1)
                    {
                        oneRecord.m_Note = text.ToString();
                    }
                }
            }
            return 1;
        }

        /// <summary>
        /// Same loop as Internal_Proc_Group, filling m_UnifiedBusinessNumberList.
        /// </summary>
        private int Internal_Proc_UnifiedBusinessNumber(IntPtr fileH, ref PPWcxfRecord oneRecord)
        {
            int i;
            int cnt = PPWcxfNativeDll.GetFieldCount(fileH, "kWCXF_CDL1_UnifiedBusinessNumber");
            IntPtr tmpField = IntPtr.Zero;
            StringBuilder text = new StringBuilder(4096);

            for (i = 0; i < cnt; i++)
            {
                tmpField = PPWcxfNativeDll.GetFieldObject_L1(fileH, "kWCXF_CDL1_UnifiedBusinessNumber", i);
                if (tmpField != IntPtr.Zero)
                {
                    if (PPWcxfNativeDll.GetFieldPPCStringW(tmpField, text, 4096) == 1)
                    {
                        oneRecord.m_UnifiedBusinessNumberList.Add(text.ToString());
                    }
                }

            }

            return 1;
        }

        /// <summary>
        /// Birthday parts are read by index 1 to 6 into the existing m_Birthday object. Each is
        /// assigned whatever comes back, with no presence or success check, so a card without a
        /// birthday gets whatever values the native getter returns.
        /// </summary>
        private int Internal_Proc_Birthday(IntPtr fileH, ref PPWcxfRecord oneRecord)
        {
            oneRecord.m_Birthday.m_Year = PPWcxfNativeDll.Get_SF_Birthday(fileH, 1);
            oneRecord.m_Birthday.m_Month = PPWcxfNativeDll.Get_SF_Birthday(fileH, 2);
            oneRecord.m_Birthday.m_Day = PPWcxfNativeDll.Get_SF_Birthday(fileH, 3);
            oneRecord.m_Birthday.m_Hour = PPWcxfNativeDll.Get_SF_Birthday(fileH, 4);
            oneRecord.m_Birthday.m_Minute = PPWcxfNativeDll.Get_SF_Birthday(fileH, 5);
            oneRecord.m_Birthday.m_Second = PPWcxfNativeDll.Get_SF_Birthday(fileH, 6);
            return 1;
        }

        /// <summary>
        /// Same loop as Internal_Proc_Group, filling m_ChildrenList.
        /// </summary>
        private int Internal_Proc_Children(IntPtr fileH, ref PPWcxfRecord oneRecord)
        {
            int i;
            int cnt = PPWcxfNativeDll.GetFieldCount(fileH, "kWCXF_CDL1_Children");
            IntPtr tmpField = IntPtr.Zero;
            StringBuilder text = new StringBuilder(4096);

            for (i = 0; i < cnt; i++)
            {
                tmpField = PPWcxfNativeDll.GetFieldObject_L1(fileH, "kWCXF_CDL1_Children", i);
                if (tmpField != IntPtr.Zero)
                {
                    if (PPWcxfNativeDll.GetFieldPPCStringW(tmpField, text, 4096) == 1)
                    {
                        oneRecord.m_ChildrenList.Add(text.ToString());
                    }
                }

            }

            return 1;
        }

        /// <summary>
        /// Same loop as Internal_Proc_Group, filling m_SpouseList.
        /// </summary>
        private int Internal_Proc_Spouse(IntPtr fileH, ref PPWcxfRecord oneRecord)
        {
            int i;
            int cnt = PPWcxfNativeDll.GetFieldCount(fileH, "kWCXF_CDL1_Spouse");
            IntPtr tmpField = IntPtr.Zero;
            StringBuilder text = new StringBuilder(4096);

            for (i = 0; i < cnt; i++)
            {
                tmpField = PPWcxfNativeDll.GetFieldObject_L1(fileH, "kWCXF_CDL1_Spouse", i);
                if (tmpField != IntPtr.Zero)
                {
                    if (PPWcxfNativeDll.GetFieldPPCStringW(tmpField, text, 4096) == 1)
                    {
                        oneRecord.m_SpouseList.Add(text.ToString());
                    }
                }

            }

            return 1; 
        }

        /// <summary>
        /// Single-string field: replaced only when the read returns 1, otherwise left as it was.
        /// The sex, horoscope and education readers below work the same way.
        /// </summary>
        private int Internal_Proc_BloodType(IntPtr fileH, ref PPWcxfRecord oneRecord)
        {
            StringBuilder text = new StringBuilder(4096);
            if (text != null)
            {
                if (PPWcxfNativeDll.Get_SF_BloodType(fileH, text, 4096) == 1)
                {
                    oneRecord.m_BloodType = text.ToString();
                }

            }
            return 1;
        }

        /// <summary>
        /// Same single-value read as Internal_Proc_BloodType, into m_Sex.
        /// </summary>
        private int Internal_Proc_Sex(IntPtr fileH, ref PPWcxfRecord oneRecord)
        {
            StringBuilder text = new StringBuilder(4096);
            if (text != null)
            {
                if (PPWcxfNativeDll.Get_SF_Sex(fileH, text, 4096) == 1)
                {
                    oneRecord.m_Sex = text.ToString();
                }

            }
            return 1;
        }

        /// <summary>
        /// Same single-value read, into m_Horoscope.
        /// </summary>
        private int Internal_Proc_Horoscope(IntPtr fileH, ref PPWcxfRecord oneRecord)
        {
            StringBuilder text = new StringBuilder(4096);
            if (text != null)
            {
                if (PPWcxfNativeDll.Get_SF_Horoscope(fileH, text, 4096) == 1)
                {
                    oneRecord.m_Horoscope = text.ToString();
                }

            }
            return 1;
        }

        /// <summary>
        /// Same single-value read, into m_Education.
        /// </summary>
        private int Internal_Proc_Education(IntPtr fileH, ref PPWcxfRecord oneRecord)
        {
            StringBuilder text = new StringBuilder(4096);
            if (text != null)
            {
                if (PPWcxfNativeDll.Get_SF_Education(fileH, text, 4096) == 1)
                {
                    oneRecord.m_Education = text.ToString();
                }

            }
            return 1;
        }


        /// <summary>
        /// Card creation time, read part by part with indexes 1 to 6 into the existing
        /// m_CreateTime. Values are assigned without a success check.
        /// </summary>
        private int Internal_Proc_CreateTime(IntPtr fileH, ref PPWcxfRecord oneRecord)
        {
            oneRecord.m_CreateTime.m_Year = PPWcxfNativeDll.Get_SF_CreateTime(fileH, 1);
            oneRecord.m_CreateTime.m_Month = PPWcxfNativeDll.Get_SF_CreateTime(fileH, 2);
            oneRecord.m_CreateTime.m_Day = PPWcxfNativeDll.Get_SF_CreateTime(fileH, 3);
            oneRecord.m_CreateTime.m_Hour = PPWcxfNativeDll.Get_SF_CreateTime(fileH, 4);
            oneRecord.m_CreateTime.m_Minute = PPWcxfNativeDll.Get_SF_CreateTime(fileH, 5);
            oneRecord.m_CreateTime.m_Second = PPWcxfNativeDll.Get_SF_CreateTime(fileH, 6);
            return 1; 
        }

        /// <summary>
        /// Same six-part read, into m_ModifiedTime.
        /// </summary>
        private int Internal_Proc_ModifiedTime(IntPtr fileH, ref PPWcxfRecord oneRecord)
        {
            oneRecord.m_ModifiedTime.m_Year = PPWcxfNativeDll.Get_SF_ModifiedTime(fileH, 1);
            oneRecord.m_ModifiedTime.m_Month = PPWcxfNativeDll.Get_SF_ModifiedTime(fileH, 2);
            oneRecord.m_ModifiedTime.m_Day = PPWcxfNativeDll.Get_SF_ModifiedTime(fileH, 3);
            oneRecord.m_ModifiedTime.m_Hour = PPWcxfNativeDll.Get_SF_ModifiedTime(fileH, 4);
            oneRecord.m_ModifiedTime.m_Minute = PPWcxfNativeDll.Get_SF_ModifiedTime(fileH, 5);
            oneRecord.m_ModifiedTime.m_Second = PPWcxfNativeDll.Get_SF_ModifiedTime(fileH, 6);
            return 1;
        }

        /// <summary>
        /// Same six-part read, into m_RecognizedTime.
        /// </summary>
        private int Internal_Proc_RecognizedTime(IntPtr fileH, ref PPWcxfRecord oneRecord)
        {
            oneRecord.m_RecognizedTime.m_Year = PPWcxfNativeDll.Get_SF_RecognizedTime(fileH, 1);
            oneRecord.m_RecognizedTime.m_Month = PPWcxfNativeDll.Get_SF_RecognizedTime(fileH, 2);
            oneRecord.m_RecognizedTime.m_Day = PPWcxfNativeDll.Get_SF_RecognizedTime(fileH, 3);
            oneRecord.m_RecognizedTime.m_Hour = PPWcxfNativeDll.Get_SF_RecognizedTime(fileH, 4);
            oneRecord.m_RecognizedTime.m_Minute = PPWcxfNativeDll.Get_SF_RecognizedTime(fileH, 5);
            oneRecord.m_RecognizedTime.m_Second = PPWcxfNativeDll.Get_SF_RecognizedTime(fileH, 6);
            return 1;
        }

        /// <summary>
        /// Copies the front image bytes out of the native side. It asks for the size first,
        /// allocates a managed array and an unmanaged buffer of that size, lets the native call
        /// fill the buffer, and copies the bytes across before freeing the buffer. A size of 0 or
        /// less leaves m_FrontImage unchanged, while m_FrontImageSize still records that size.
        /// </summary>
        private int Internal_Proc_GetFrontImage(IntPtr fileH, ref PPWcxfRecord oneRecord)
        {
            oneRecord.m_FrontImageSize = PPWcxfNativeDll.GetFrontImageSize(fileH);
            if (oneRecord.m_FrontImageSize > 0)
            {
                // The array is allocated before the native read. If GetFrontImage does not return
                // 1, the record holds a zero-filled array of the reported size, for example 2048
                // zero bytes.
                oneRecord.m_FrontImage = new byte[oneRecord.m_FrontImageSize];
                // A temporary unmanaged buffer of exactly the reported size, freed below on the
                // path that allocated it.
                IntPtr UnManagedBuffer = Marshal.AllocHGlobal(oneRecord.m_FrontImageSize);
                if (UnManagedBuffer != IntPtr.Zero)
                {

                    if (PPWcxfNativeDll.GetFrontImage(fileH, UnManagedBuffer) == 1)
                    {
                        // Copies m_FrontImageSize bytes, which equals the array length by
                        // construction.
                        Marshal.Copy(UnManagedBuffer, oneRecord.m_FrontImage, 0, oneRecord.m_FrontImageSize);
                    }
                    // Freed whether or not the read succeeded.
                    Marshal.FreeHGlobal(UnManagedBuffer);
                }
            }
            return 1;
        }

  
        /// <summary>
        /// Same steps as the front image, using the back-image size and getter.
        /// </summary>
        private int Internal_Proc_GetBackImage(IntPtr fileH, ref PPWcxfRecord oneRecord)
        {
            oneRecord.m_BackImageSize = PPWcxfNativeDll.GetBackImageSize(fileH);
            if (oneRecord.m_BackImageSize > 0)
            {
                oneRecord.m_BackImage = new byte[oneRecord.m_BackImageSize];
                IntPtr UnManagedBuffer = Marshal.AllocHGlobal(oneRecord.m_BackImageSize);
                if (UnManagedBuffer != IntPtr.Zero)
                {

                    if (PPWcxfNativeDll.GetBackImage(fileH, UnManagedBuffer) == 1)
                    {
                        Marshal.Copy(UnManagedBuffer, oneRecord.m_BackImage, 0, oneRecord.m_BackImageSize);
                    }
                    Marshal.FreeHGlobal(UnManagedBuffer);
                }
            }
            return 1;
        }


        /// <summary>
        /// Same steps again for the photo, using m_PhotoSize and m_Photo.
        /// </summary>
        private int Internal_Proc_GetPhotoImage(IntPtr fileH, ref PPWcxfRecord oneRecord)
        {
            oneRecord.m_PhotoSize = PPWcxfNativeDll.GetPhotoImageSize(fileH);
            if (oneRecord.m_PhotoSize > 0)
            {
                oneRecord.m_Photo = new byte[oneRecord.m_PhotoSize];
                if (oneRecord.m_Photo != null)
                {
                    IntPtr UnManagedBuffer = Marshal.AllocHGlobal(oneRecord.m_PhotoSize);
                    if (UnManagedBuffer != IntPtr.Zero)
                    {

                        if (PPWcxfNativeDll.GetPhotoImage(fileH, UnManagedBuffer) == 1)
                        {
                            Marshal.Copy(UnManagedBuffer, oneRecord.m_Photo, 0, oneRecord.m_PhotoSize);
                        }
                        Marshal.FreeHGlobal(UnManagedBuffer);
                    }
                }
            }
            return 1;
        }


        /// <summary>
        /// Adds each group string to the native record in list order, passing each element as it
        /// is.
        /// </summary>
        private int Internal_Write_Group(IntPtr oneInstRecord, ref PPWcxfRecord oneRecord)
        {
            int i = 0;

            for (i = 0; i < oneRecord.m_GroupList.Count; i++)
            {
                PPWcxfNativeDll.PPWcxfRec_Add_Group(oneInstRecord, oneRecord.m_GroupList[i]);
            }
            
            return 1;
        }



        /// <summary>
        /// Sends m_UniqueID unconditionally; there is no check here for an empty or null value.
        /// </summary>
        private int Internal_Write_UniqueID(IntPtr oneInstRecord, ref PPWcxfRecord oneRecord)
        {
            PPWcxfNativeDll.PPWcxfRec_Set_UniqueID(oneInstRecord, oneRecord.m_UniqueID);
            return 1;
        }


        /// <summary>
        /// Index 0 carries the front language and index 1 the back, matching the indexes
        /// Get_SF_RecogLang is read with.
        /// </summary>
        private int Internal_Write_RecogLang(IntPtr oneInstRecord, ref PPWcxfRecord oneRecord)
        {
            PPWcxfNativeDll.PPWcxfRec_Set_RecogLang(oneInstRecord, 0, oneRecord.m_RecogLang_Front);
            PPWcxfNativeDll.PPWcxfRec_Set_RecogLang(oneInstRecord, 1, oneRecord.m_RecogLang_Back);
            return 1;
        }


        /// <summary>
        /// For each non-null name, creates a native name object, sets all ten parts by second-level
        /// key, and adds the object to the record. Null list items are skipped, and a creation that
        /// returns zero skips that name.
        /// </summary>
        private int Internal_Write_Name(IntPtr oneInstRecord, ref PPWcxfRecord oneRecord)
        {
            int i;
            PPWcxf_Field_Name oneTmp;
            IntPtr nameObjPtr = IntPtr.Zero;


            for (i = 0; i < oneRecord.m_Name.Count; i++)
            {
                oneTmp = oneRecord.m_Name[i];
                if (oneTmp != null)
                {
                    // One native object per name, so parts never mix between names.
                    nameObjPtr = PPWcxfNativeDll.PPWcxfRec_CreateObj_Name();
                    if (nameObjPtr != IntPtr.Zero)
                    {
                        // All ten parts are sent, empty or null ones included. The keys match
                        // those Internal_Proc_Name reads with.
                        PPWcxfNativeDll.PPWcxfRec_SetObj_NameValue(nameObjPtr, "kWCXF_CDL2_Name_Full", oneTmp.m_Name_Full);
                        PPWcxfNativeDll.PPWcxfRec_SetObj_NameValue(nameObjPtr, "kWCXF_CDL2_Name_First", oneTmp.m_Name_First);
                        PPWcxfNativeDll.PPWcxfRec_SetObj_NameValue(nameObjPtr, "kWCXF_CDL2_Name_Middle", oneTmp.m_Name_Middle);
                        PPWcxfNativeDll.PPWcxfRec_SetObj_NameValue(nameObjPtr, "kWCXF_CDL2_Name_Last", oneTmp.m_Name_Last);
                        PPWcxfNativeDll.PPWcxfRec_SetObj_NameValue(nameObjPtr, "kWCXF_CDL2_Name_PhoneticFull", oneTmp.m_Name_PhoneticFull);
                        PPWcxfNativeDll.PPWcxfRec_SetObj_NameValue(nameObjPtr, "kWCXF_CDL2_Name_PhoneticFirst", oneTmp.m_Name_PhoneticFirst);
                        PPWcxfNativeDll.PPWcxfRec_SetObj_NameValue(nameObjPtr, "kWCXF_CDL2_Name_PhoneticMiddle", oneTmp.m_Name_PhoneticMiddle);
                        PPWcxfNativeDll.PPWcxfRec_SetObj_NameValue(nameObjPtr, "kWCXF_CDL2_Name_PhoneticLast", oneTmp.m_Name_PhoneticLast);
                        PPWcxfNativeDll.PPWcxfRec_SetObj_NameValue(nameObjPtr, "kWCXF_CDL2_Name_Prefix", oneTmp.m_Name_Prefix);
                        PPWcxfNativeDll.PPWcxfRec_SetObj_NameValue(nameObjPtr, "kWCXF_CDL2_Name_Suffix", oneTmp.m_Name_Suffix);
                        // Attached only after all ten parts are set.
                        PPWcxfNativeDll.PPWcxfRec_Add_Name(oneInstRecord, nameObjPtr);
                    }

                }
            }
            return 1;
        }


        /// <summary>
        /// Adds nicknames in list order, one native call each.
        /// </summary>
        private int Internal_Write_NickName(IntPtr oneInstRecord, ref PPWcxfRecord oneRecord)
        {
            int i = 0;

            for (i = 0; i < oneRecord.m_NickNameList.Count; i++)
            {
                PPWcxfNativeDll.PPWcxfRec_Add_NickName(oneInstRecord, oneRecord.m_NickNameList[i]);
            }
            return 1;
        }


        /// <summary>
        /// Adds positions in list order.
        /// </summary>
        private int Internal_Write_Position(IntPtr oneInstRecord, ref PPWcxfRecord oneRecord)
        {
            for (int i = 0; i < oneRecord.m_PositionList.Count; i++)
            {
                PPWcxfNativeDll.PPWcxfRec_Add_Position(oneInstRecord, oneRecord.m_PositionList[i]);
            }
            return 1;
        }


        /// <summary>
        /// Adds departments in list order.
        /// </summary>
        private int Internal_Write_Department(IntPtr oneInstRecord, ref PPWcxfRecord oneRecord)
        {
            for (int i = 0; i < oneRecord.m_DepartmentList.Count; i++)
            {
                PPWcxfNativeDll.PPWcxfRec_Add_Department(oneInstRecord, oneRecord.m_DepartmentList[i]);
            }
            return 1;
        }


        /// <summary>
        /// Like Internal_Write_Name, but with the two company parts. Null items and failed
        /// creations are skipped.
        /// </summary>
        private int Internal_Write_Company(IntPtr oneInstRecord, ref PPWcxfRecord oneRecord)
        {
            int i;
            PPWcxf_Field_Company oneTmp;
            IntPtr companyInst = IntPtr.Zero;

            for (i = 0; i < oneRecord.m_Company.Count; i++)
            {
                oneTmp = oneRecord.m_Company[i];
                if (oneTmp != null)
                {
                    companyInst = PPWcxfNativeDll.PPWcxfRec_CreateObj_Company();
                    if (companyInst != IntPtr.Zero)
                    {
                        PPWcxfNativeDll.PPWcxfRec_SetObj_CompanyValue(companyInst, "kWCXF_CDL2_Company_Name", oneTmp.m_Company_Name);
                        PPWcxfNativeDll.PPWcxfRec_SetObj_CompanyValue(companyInst, "kWCXF_CDL2_Company_Phonetic", oneTmp.m_Company_Phonetic);
                        PPWcxfNativeDll.PPWcxfRec_Add_Company(oneInstRecord, companyInst);
                    }

                }
            }
            return 1;
        }


        /// <summary>
        /// For each non-null phone entry, creates one native phone object, adds every non-null
        /// string of every category under that category's key, then attaches the object to the
        /// record. An entry whose lists are all empty is still written as an empty phone object.
        /// Internal_Proc_Phone drops such entries on read, so one does not come back after a write
        /// and read.
        /// </summary>
        private int Internal_Write_Phone(IntPtr oneInstRecord, ref PPWcxfRecord oneRecord)
        {
            int i;
            int j;
            PPWcxf_Field_Phone oneTmp;
            IntPtr phoneInst = IntPtr.Zero;
            string tmpString;



            for (i = 0; i < oneRecord.m_Phone.Count; i++)
            {
                oneTmp = oneRecord.m_Phone[i];
                if (oneTmp != null)
                {
                    // One native phone object per managed entry; zero skips the entry.
                    phoneInst = PPWcxfNativeDll.PPWcxfRec_CreateObj_Phone();
                    if (phoneInst != IntPtr.Zero)
                    {
                        j = 0;
                        for (; j < oneTmp.m_Phone_Work.Count; j++)
                        {
                            tmpString = oneTmp.m_Phone_Work[j];
                            // Null strings are skipped, but empty strings are sent.
                            if (tmpString != null)
                            {
                                // Takes the record as well as the phone object, and the category
                                // key says where the string belongs.
                                PPWcxfNativeDll.PPWcxfRec_AddObjData_Phone(oneInstRecord, phoneInst, "kWCXF_CDL2_Phone_Work", tmpString);
                            }
                        }

                        // The remaining categories repeat the same loop with their own lists and
                        // keys, in the reader's order.
                        j = 0;
                        for (; j < oneTmp.m_Phone_Home.Count; j++)
                        {
                            tmpString = oneTmp.m_Phone_Home[j];
                            if (tmpString != null)
                            {
                                PPWcxfNativeDll.PPWcxfRec_AddObjData_Phone(oneInstRecord, phoneInst, "kWCXF_CDL2_Phone_Home", tmpString);
                            }
                        }

                        j = 0;
                        for (; j < oneTmp.m_Phone_Other.Count; j++)
                        {
                            tmpString = oneTmp.m_Phone_Other[j];
                            if (tmpString != null)
                            {
                                PPWcxfNativeDll.PPWcxfRec_AddObjData_Phone(oneInstRecord, phoneInst, "kWCXF_CDL2_Phone_Other", tmpString);
                            }
                        }

                        j = 0;
                        for (; j < oneTmp.m_Phone_Mobile.Count; j++)
                        {
                            tmpString = oneTmp.m_Phone_Mobile[j];
                            if (tmpString != null)
                            {
                                PPWcxfNativeDll.PPWcxfRec_AddObjData_Phone(oneInstRecord, phoneInst, "kWCXF_CDL2_Phone_Mobile", tmpString);
                            }
                        }

                        j = 0;
                        for (; j < oneTmp.m_Phone_Main.Count; j++)
                        {
                            tmpString = oneTmp.m_Phone_Main[j];
                            if (tmpString != null)
                            {
                                PPWcxfNativeDll.PPWcxfRec_AddObjData_Phone(oneInstRecord, phoneInst, "kWCXF_CDL2_Phone_Main", tmpString);
                            }
                        }

                        j = 0;
                        for (; j < oneTmp.m_Phone_Primary.Count; j++)
                        {
                            tmpString = oneTmp.m_Phone_Primary[j];
                            if (tmpString != null)
                            {
                                PPWcxfNativeDll.PPWcxfRec_AddObjData_Phone(oneInstRecord, phoneInst, "kWCXF_CDL2_Phone_Primary", tmpString);
                            }
                        }

                        j = 0;
                        for (; j < oneTmp.m_Phone_iPhone.Count; j++)
                        {
                            tmpString = oneTmp.m_Phone_iPhone[j];
                            if (tmpString != null)
                            {
                                PPWcxfNativeDll.PPWcxfRec_AddObjData_Phone(oneInstRecord, phoneInst, "kWCXF_CDL2_Phone_iPhone", tmpString);
                            }
                        }

                        j = 0;
                        for (; j < oneTmp.m_Phone_Pager.Count; j++)
                        {
                            tmpString = oneTmp.m_Phone_Pager[j];
                            if (tmpString != null)
                            {
                                PPWcxfNativeDll.PPWcxfRec_AddObjData_Phone(oneInstRecord, phoneInst, "kWCXF_CDL2_Phone_Pager", tmpString);
                            }
                        }

                        j = 0;
                        for (; j < oneTmp.m_Phone_WorkFax.Count; j++)
                        {
                            tmpString = oneTmp.m_Phone_WorkFax[j];
                            if (tmpString != null)
                            {
                                PPWcxfNativeDll.PPWcxfRec_AddObjData_Phone(oneInstRecord, phoneInst, "kWCXF_CDL2_Phone_WorkFax", tmpString);
                            }
                        }

                        j = 0;
                        for (; j < oneTmp.m_Phone_HomeFax.Count; j++)
                        {
                            tmpString = oneTmp.m_Phone_HomeFax[j];
                            if (tmpString != null)
                            {
                                PPWcxfNativeDll.PPWcxfRec_AddObjData_Phone(oneInstRecord, phoneInst, "kWCXF_CDL2_Phone_HomeFax", tmpString);
                            }
                        }

                        j = 0;
                        for (; j < oneTmp.m_Phone_OtherFax.Count; j++)
                        {
                            tmpString = oneTmp.m_Phone_OtherFax[j];
                            if (tmpString != null)
                            {
                                PPWcxfNativeDll.PPWcxfRec_AddObjData_Phone(oneInstRecord, phoneInst, "kWCXF_CDL2_Phone_OtherFax", tmpString);
                            }
                        }

                        j = 0;
                        for (; j < oneTmp.m_Phone_GoogleVoice.Count; j++)
                        {
                            tmpString = oneTmp.m_Phone_GoogleVoice[j];
                            if (tmpString != null)
                            {
                                PPWcxfNativeDll.PPWcxfRec_AddObjData_Phone(oneInstRecord, phoneInst, "kWCXF_CDL2_Phone_GoogleVoice", tmpString);
                            }
                        }

                        // Attached after all its numbers have been added.
                        PPWcxfNativeDll.PPWcxfRec_Add_Phone(oneInstRecord, phoneInst);
                    }

                }
            }
            return 1;
        }


        /// <summary>
        /// Adds each messaging ID in list order.
        /// </summary>
        private int Internal_Write_Skype(IntPtr oneInstRecord, ref PPWcxfRecord oneRecord)
        {
            for (int i = 0; i < oneRecord.m_SkypeList.Count; i++)
            {
                PPWcxfNativeDll.PPWcxfRec_Add_Skype(oneInstRecord, oneRecord.m_SkypeList[i]);
            }
            return 1;
        }


        /// <summary>
        /// Builds one native address object per non-null managed entry. Each non-null sub-record in
        /// work, home and other gets its own native sub-record, filled by
        /// Internal_Write_Address_Copy_L3 and added under its category key. As with phones, an
        /// entry with no sub-records is still attached.
        /// </summary>
        private int Internal_Write_Address(IntPtr oneInstRecord, ref PPWcxfRecord oneRecord)
        {
            int i;
            int j;
            PPWcxf_Field_Address oneTmp;
            PPWcxf_Field_AddressL3 oneAdrsL3;
            IntPtr adsInst = IntPtr.Zero;
            IntPtr adsL3Inst = IntPtr.Zero;

            for (i = 0; i < oneRecord.m_Address.Count; i++)
            {
                oneTmp = oneRecord.m_Address[i];
                if (oneTmp != null)
                {
                    // Zero skips the whole entry.
                    adsInst = PPWcxfNativeDll.PPWcxfRec_CreateObj_Address();
                    if (adsInst != IntPtr.Zero)
                    {
                        j = 0;
                        for (; j < oneTmp.m_Work.Count; j++)
                        {
                            oneAdrsL3 = oneTmp.m_Work[j];
                            if (oneAdrsL3 != null)
                            {
                                // A fresh native sub-record for each managed one; zero skips only
                                // that sub-record.
                                adsL3Inst = PPWcxfNativeDll.PPWcxfRec_CreateObj_AddressL3();
                                if (adsL3Inst != IntPtr.Zero)
                                {
                                    // Fills all eight parts before the sub-record is added.
                                    Internal_Write_Address_Copy_L3(adsL3Inst, ref oneAdrsL3);
                                    // Attaches the filled sub-record to the address object under
                                    // the work key, passing the record as well.
                                    PPWcxfNativeDll.PPWcxfRec_AddObjData_Address(oneInstRecord, adsInst, adsL3Inst, "kWCXF_CDL2_Address_Work");
                                }
                            }
                        }

                        // Home sub-records, same steps under the home key.
                        j = 0;
                        for (; j < oneTmp.m_Home.Count; j++)
                        {
                            oneAdrsL3 = oneTmp.m_Home[j];
                            if (oneAdrsL3 != null)
                            {
                                adsL3Inst = PPWcxfNativeDll.PPWcxfRec_CreateObj_AddressL3();
                                if (adsL3Inst != IntPtr.Zero)
                                {
                                    Internal_Write_Address_Copy_L3(adsL3Inst, ref oneAdrsL3);
                                    PPWcxfNativeDll.PPWcxfRec_AddObjData_Address(oneInstRecord, adsInst, adsL3Inst, "kWCXF_CDL2_Address_Home");
                                }
                            }
                        }

                        // Other sub-records, same steps under the other key.
                        j = 0;
                        for (; j < oneTmp.m_Other.Count; j++)
                        {
                            oneAdrsL3 = oneTmp.m_Other[j];
                            if (oneAdrsL3 != null)
                            {
                                adsL3Inst = PPWcxfNativeDll.PPWcxfRec_CreateObj_AddressL3();
                                if (adsL3Inst != IntPtr.Zero)
                                {
                                    Internal_Write_Address_Copy_L3(adsL3Inst, ref oneAdrsL3);
                                    PPWcxfNativeDll.PPWcxfRec_AddObjData_Address(oneInstRecord, adsInst, adsL3Inst, "kWCXF_CDL2_Address_Other");
                                }
                            }
                        }

                        // The address object is attached once all three categories are done.
                        PPWcxfNativeDll.PPWcxfRec_Add_Address(oneInstRecord, adsInst);

                    }
                }
            }
            return 1;
        }


        /// <summary>
        /// Sets all eight parts by third-level key, null or empty strings included. m_Format is
        /// sent as decimal text, so 3 becomes "3", which Internal_Proc_Address parses back with
        /// Convert.ToInt32.
        /// </summary>
        private int Internal_Write_Address_Copy_L3(IntPtr adsL3Inst, ref PPWcxf_Field_AddressL3 oneAddressL3)
        {
            PPWcxfNativeDll.PPWcxfRec_SetObjData_AddressL3(adsL3Inst, "kWCXF_CDL3_Address_Street", oneAddressL3.m_Street);
            PPWcxfNativeDll.PPWcxfRec_SetObjData_AddressL3(adsL3Inst, "kWCXF_CDL3_Address_City", oneAddressL3.m_City);
            PPWcxfNativeDll.PPWcxfRec_SetObjData_AddressL3(adsL3Inst, "kWCXF_CDL3_Address_State", oneAddressL3.m_State);
            PPWcxfNativeDll.PPWcxfRec_SetObjData_AddressL3(adsL3Inst, "kWCXF_CDL3_Address_ZIP", oneAddressL3.m_ZIP);
            PPWcxfNativeDll.PPWcxfRec_SetObjData_AddressL3(adsL3Inst, "kWCXF_CDL3_Address_Country", oneAddressL3.m_Country);
            PPWcxfNativeDll.PPWcxfRec_SetObjData_AddressL3(adsL3Inst, "kWCXF_CDL3_Address_CountryCode", oneAddressL3.m_CountryCode);
            PPWcxfNativeDll.PPWcxfRec_SetObjData_AddressL3(adsL3Inst, "kWCXF_CDL3_Address_Format", oneAddressL3.m_Format.ToString());
            PPWcxfNativeDll.PPWcxfRec_SetObjData_AddressL3(adsL3Inst, "kWCXF_CDL3_Address_GPS", oneAddressL3.m_GPS);
            return 1;
        }


        /// <summary>
        /// Same shape as Internal_Write_Phone, over the work, home and other e-mail lists. Null
        /// strings are skipped, and an entry with no strings is still attached.
        /// </summary>
        private int Internal_Write_Email(IntPtr oneInstRecord, ref PPWcxfRecord oneRecord)
        {
            int i;
            int j;
            PPWcxf_Field_Email oneTmp;
            IntPtr emailInst = IntPtr.Zero;
            string tmpString;

            for (i = 0; i < oneRecord.m_Email.Count; i++)
            {
                oneTmp = oneRecord.m_Email[i];
                if (oneTmp != null)
                {
                    // Zero skips this entry.
                    emailInst = PPWcxfNativeDll.PPWcxfRec_CreateObj_Email();
                    if (emailInst != IntPtr.Zero)
                    {
                        j = 0;
                        for (; j < oneTmp.m_Work.Count; j++)
                        {
                            tmpString = oneTmp.m_Work[j];
                            if (tmpString != null)
                            {
                                PPWcxfNativeDll.PPWcxfRec_AddObjData_Email(oneInstRecord, emailInst, "kWCXF_CDL2_Email_Work", tmpString);
                            }
                        }

                        j = 0;
                        for (; j < oneTmp.m_Home.Count; j++)
                        {
                            tmpString = oneTmp.m_Home[j];
                            if (tmpString != null)
                            {
                                PPWcxfNativeDll.PPWcxfRec_AddObjData_Email(oneInstRecord, emailInst, "kWCXF_CDL2_Email_Home", tmpString);
                            }
                        }

                        j = 0;
                        for (; j < oneTmp.m_Other.Count; j++)
                        {
                            tmpString = oneTmp.m_Other[j];
                            if (tmpString != null)
                            {
                                PPWcxfNativeDll.PPWcxfRec_AddObjData_Email(oneInstRecord, emailInst, "kWCXF_CDL2_Email_Other", tmpString);
                            }
                        }

                        // Attached after all three lists have been added.
                        PPWcxfNativeDll.PPWcxfRec_Add_Email(oneInstRecord, emailInst);
                    }

                }
            }
            return 1;
        }

        /// <summary>
        /// Same shape as Internal_Write_Email, over the ten URL categories in the reader's order.
        /// Null strings are skipped, and an entry with no strings is still attached.
        /// </summary>
        private int Internal_Write_URL(IntPtr oneInstRecord, ref PPWcxfRecord oneRecord)
        {
            int i;
            int j;
            PPWcxf_Field_URL oneTmp;
            IntPtr urlInst = IntPtr.Zero;
            string tmpString;

            for (i = 0; i < oneRecord.m_URL.Count; i++)
            {
                oneTmp = oneRecord.m_URL[i];
                if (oneTmp != null)
                {
                    // Zero skips this entry.
                    urlInst = PPWcxfNativeDll.PPWcxfRec_CreateObj_URL();
                    if (urlInst != IntPtr.Zero)
                    {
                        j = 0;
                        for (; j < oneTmp.m_HomePage.Count; j++)
                        {
                            tmpString = oneTmp.m_HomePage[j];
                            if (tmpString != null)
                            {
                                PPWcxfNativeDll.PPWcxfRec_AddObjData_URL(oneInstRecord, urlInst, "kWCXF_CDL2_URL_HomePage", tmpString);
                            }
                        }

                        j = 0;
                        for (; j < oneTmp.m_Work.Count; j++)
                        {
                            tmpString = oneTmp.m_Work[j];
                            if (tmpString != null)
                            {
                                PPWcxfNativeDll.PPWcxfRec_AddObjData_URL(oneInstRecord, urlInst, "kWCXF_CDL2_URL_Work", tmpString);
                            }
                        }

                        j = 0;
                        for (; j < oneTmp.m_Home.Count; j++)
                        {
                            tmpString = oneTmp.m_Home[j];
                            if (tmpString != null)
                            {
                                PPWcxfNativeDll.PPWcxfRec_AddObjData_URL(oneInstRecord, urlInst, "kWCXF_CDL2_URL_Home", tmpString);
                            }
                        }

                        j = 0;
                        for (; j < oneTmp.m_Facebook.Count; j++)
                        {
                            tmpString = oneTmp.m_Facebook[j];
                            if (tmpString != null)
                            {
                                PPWcxfNativeDll.PPWcxfRec_AddObjData_URL(oneInstRecord, urlInst, "kWCXF_CDL2_URL_Facebook", tmpString);
                            }
                        }

                        j = 0;
                        for (; j < oneTmp.m_Twitter.Count; j++)
                        {
                            tmpString = oneTmp.m_Twitter[j];
                            if (tmpString != null)
                            {
                                PPWcxfNativeDll.PPWcxfRec_AddObjData_URL(oneInstRecord, urlInst, "kWCXF_CDL2_URL_Twitter", tmpString);
                            }
                        }

                        j = 0;
                        for (; j < oneTmp.m_Plurk.Count; j++)
                        {
                            tmpString = oneTmp.m_Plurk[j];
                            if (tmpString != null)
                            {
                                PPWcxfNativeDll.PPWcxfRec_AddObjData_URL(oneInstRecord, urlInst, "kWCXF_CDL2_URL_Plurk", tmpString);
                            }
                        }

                        j = 0;
                        for (; j < oneTmp.m_LinkedIn.Count; j++)
                        {
                            tmpString = oneTmp.m_LinkedIn[j];
                            if (tmpString != null)
                            {
                                PPWcxfNativeDll.PPWcxfRec_AddObjData_URL(oneInstRecord, urlInst, "kWCXF_CDL2_URL_LinkedIn", tmpString);
                            }
                        }

                        j = 0;
                        for (; j < oneTmp.m_Other.Count; j++)
                        {
                            tmpString = oneTmp.m_Other[j];
                            if (tmpString != null)
                            {
                                PPWcxfNativeDll.PPWcxfRec_AddObjData_URL(oneInstRecord, urlInst, "kWCXF_CDL2_URL_Other", tmpString);
                            }
                        }

                        j = 0;
                        for (; j < oneTmp.m_Blog.Count; j++)
                        {
                            tmpString = oneTmp.m_Blog[j];
                            if (tmpString != null)
                            {
                                PPWcxfNativeDll.PPWcxfRec_AddObjData_URL(oneInstRecord, urlInst, "kWCXF_CDL2_URL_Blog", tmpString);
                            }
                        }

                        j = 0;
                        for (; j < oneTmp.m_Profile.Count; j++)
                        {
                            tmpString = oneTmp.m_Profile[j];
                            if (tmpString != null)
                            {
                                PPWcxfNativeDll.PPWcxfRec_AddObjData_URL(oneInstRecord, urlInst, "kWCXF_CDL2_URL_Profile", tmpString);
                            }
                        }

                        // Attached after all ten categories.
                        PPWcxfNativeDll.PPWcxfRec_Add_URL(oneInstRecord, urlInst);
                    }

                }
            }
            return 1;
        }

        /// <summary>
        /// Builds one native IM object per non-null entry. Each non-null sub-record in work, home
        /// and other gets a new native sub-record, filled by Internal_Write_IM_Copy_L3 and added
        /// under its category key. Then the IM object is attached to the record.
        /// </summary>
        private int Internal_Write_IM(IntPtr oneInstRecord, ref PPWcxfRecord oneRecord)
        {
            int i;
            int j;
            PPWcxf_Field_IM oneTmp;
            PPWcxf_Field_IML3 oneIML3;
            IntPtr imInst = IntPtr.Zero;
            IntPtr iml3Inst = IntPtr.Zero;

            for (i = 0; i < oneRecord.m_IM.Count; i++)
            {
                oneTmp = oneRecord.m_IM[i];
                if (oneTmp != null)
                {
                    imInst = PPWcxfNativeDll.PPWcxfRec_CreateObj_IM();
                    if (imInst != IntPtr.Zero)
                    {
                        j = 0;
                        for (; j < oneTmp.m_Work.Count; j++)
                        {
                            oneIML3 = oneTmp.m_Work[j];
                            if (oneIML3 != null)
                            {
                                // Zero skips only this sub-record.
                                iml3Inst = PPWcxfNativeDll.PPWcxfRec_CreateObj_IML3();
                                if (iml3Inst != IntPtr.Zero)
                                {
                                    // Also receives the record pointer, which the per-string add
                                    // call takes.
                                    Internal_Write_IM_Copy_L3(oneInstRecord, iml3Inst, ref oneIML3);
                                    PPWcxfNativeDll.PPWcxfRec_AddObjData_IM(oneInstRecord, imInst, iml3Inst, "kWCXF_CDL2_IM_Work");
                                }
                            }
                        }

                        j = 0;
                        for (; j < oneTmp.m_Home.Count; j++)
                        {
                            oneIML3 = oneTmp.m_Home[j];
                            if (oneIML3 != null)
                            {
                                iml3Inst = PPWcxfNativeDll.PPWcxfRec_CreateObj_IML3();
                                if (iml3Inst != IntPtr.Zero)
                                {
                                    Internal_Write_IM_Copy_L3(oneInstRecord, iml3Inst, ref oneIML3);
                                    PPWcxfNativeDll.PPWcxfRec_AddObjData_IM(oneInstRecord, imInst, iml3Inst, "kWCXF_CDL2_IM_Home");
                                }
                            }
                        }

                        j = 0;
                        for (; j < oneTmp.m_Other.Count; j++)
                        {
                            oneIML3 = oneTmp.m_Other[j];
                            if (oneIML3 != null)
                            {
                                iml3Inst = PPWcxfNativeDll.PPWcxfRec_CreateObj_IML3();
                                if (iml3Inst != IntPtr.Zero)
                                {
                                    Internal_Write_IM_Copy_L3(oneInstRecord, iml3Inst, ref oneIML3);
                                    PPWcxfNativeDll.PPWcxfRec_AddObjData_IM(oneInstRecord, imInst, iml3Inst, "kWCXF_CDL2_IM_Other");
                                }
                            }
                        }

                        // Attached after all three categories.
                        PPWcxfNativeDll.PPWcxfRec_Add_IM(oneInstRecord, imInst);
                    }

                }
            }
            return 1;
        }

        /// <summary>
        /// Adds every string of the seven per-service lists to the sub-record, under each service's
        /// third-level key, in the order Internal_Proc_IM reads them. Unlike the phone, e-mail and
        /// URL writers, it passes strings without a null check.
        /// </summary>
        private int Internal_Write_IM_Copy_L3(IntPtr oneInstRecord, IntPtr imL3Inst, ref PPWcxf_Field_IML3 oneIML3)
        {
            int i = 0;
            string tmpString;

            for (; i < oneIML3.m_AIM.Count; i++)
            {
                tmpString = oneIML3.m_AIM[i];
                PPWcxfNativeDll.PPWcxfRec_AddObjData_IML3(oneInstRecord, imL3Inst, "kWCXF_CDL3_IM_AIM", tmpString);
            }

            i = 0;
            for (; i < oneIML3.m_YahooMessenger.Count; i++)
            {
                tmpString = oneIML3.m_YahooMessenger[i];
                PPWcxfNativeDll.PPWcxfRec_AddObjData_IML3(oneInstRecord, imL3Inst, "kWCXF_CDL3_IM_YahooMessenger", tmpString);
            }

            i = 0;
            for (; i < oneIML3.m_MSN.Count; i++)
            {
                tmpString = oneIML3.m_MSN[i];
                PPWcxfNativeDll.PPWcxfRec_AddObjData_IML3(oneInstRecord, imL3Inst, "kWCXF_CDL3_IM_MSN", tmpString);
            }

            i = 0;
            for (; i < oneIML3.m_ICQ.Count; i++)
            {
                tmpString = oneIML3.m_ICQ[i];
                PPWcxfNativeDll.PPWcxfRec_AddObjData_IML3(oneInstRecord, imL3Inst, "kWCXF_CDL3_IM_ICQ", tmpString);
            }

            i = 0;
            for (; i < oneIML3.m_Jabber.Count; i++)
            {
                tmpString = oneIML3.m_Jabber[i];
                PPWcxfNativeDll.PPWcxfRec_AddObjData_IML3(oneInstRecord, imL3Inst, "kWCXF_CDL3_IM_Jabber", tmpString);
            }

            i = 0;
            for (; i < oneIML3.m_QQ.Count; i++)
            {
                tmpString = oneIML3.m_QQ[i];
                PPWcxfNativeDll.PPWcxfRec_AddObjData_IML3(oneInstRecord, imL3Inst, "kWCXF_CDL3_IM_QQ", tmpString);
            }

            i = 0;
            for (; i < oneIML3.m_GoogleTalk.Count; i++)
            {
                tmpString = oneIML3.m_GoogleTalk[i];
                PPWcxfNativeDll.PPWcxfRec_AddObjData_IML3(oneInstRecord, imL3Inst, "kWCXF_CDL3_IM_GoogleTalk", tmpString);
            }

            return 1;
        }



        /// <summary>
        /// Creates one native date object per non-null entry. Each non-null date in the anniversary
        /// and other lists becomes a native date object, filled by Internal_Write_Date_Copy_PPDate
        /// and added under its category key.
        /// </summary>
        private int Internal_Write_Date(IntPtr oneInstRecord, ref PPWcxfRecord oneRecord)
        {
            int i;
            int j;
            PPWcxf_Field_Date oneTmp;
            PPWcxf_Field_DateType oneDate;
            IntPtr dateInst = IntPtr.Zero;
            IntPtr dateL3Inst = IntPtr.Zero;

            for (i = 0; i < oneRecord.m_Date.Count; i++)
            {
                oneTmp = oneRecord.m_Date[i];
                if (oneTmp != null)
                {
                    dateInst = PPWcxfNativeDll.PPWcxfRec_CreateObj_Date();
                    if (dateInst != IntPtr.Zero)
                    {
                        j = 0;
                        for (; j < oneTmp.m_Anniversary.Count; j++)
                        {
                            oneDate = oneTmp.m_Anniversary[j];
                            if (oneDate != null)
                            {
                                // Zero skips only this date.
                                dateL3Inst = PPWcxfNativeDll.PPWcxfRec_CreateObj_PPDate();
                                if (dateL3Inst != IntPtr.Zero)
                                {
                                    // All six parts are set before the date is added.
                                    Internal_Write_Date_Copy_PPDate(dateL3Inst, ref oneDate);
                                    PPWcxfNativeDll.PPWcxfRec_AddObjData_Date(oneInstRecord, dateInst, dateL3Inst, "kWCXF_CDL2_Date_Anniversary");
                                }
                            }
                        }

                        j = 0;
                        for (; j < oneTmp.m_Other.Count; j++)
                        {
                            oneDate = oneTmp.m_Other[j];
                            if (oneDate != null)
                            {
                                dateL3Inst = PPWcxfNativeDll.PPWcxfRec_CreateObj_PPDate();
                                if (dateL3Inst != IntPtr.Zero)
                                {
                                    Internal_Write_Date_Copy_PPDate(dateL3Inst, ref oneDate);
                                    PPWcxfNativeDll.PPWcxfRec_AddObjData_Date(oneInstRecord, dateInst, dateL3Inst, "kWCXF_CDL2_Date_Other");
                                }
                            }
                        }

                        // Attached after both lists.
                        PPWcxfNativeDll.PPWcxfRec_Add_Date(oneInstRecord, dateInst);
                    }

                }
            }
            return 1;
        }


        /// <summary>
        /// Sets parts by index: 1 year, 2 month, 3 day, 4 hour, 5 minute, 6 second. This is the
        /// numbering Get_PPDate_Data uses on read, so each part lands where the reader looks for
        /// it.
        /// </summary>
        private int Internal_Write_Date_Copy_PPDate(IntPtr dateL3Inst, ref PPWcxf_Field_DateType onePPDate)
        {
            PPWcxfNativeDll.PPWcxfRec_SetObjData_PPDate(dateL3Inst, 1, onePPDate.m_Year);
            PPWcxfNativeDll.PPWcxfRec_SetObjData_PPDate(dateL3Inst, 2, onePPDate.m_Month);
            PPWcxfNativeDll.PPWcxfRec_SetObjData_PPDate(dateL3Inst, 3, onePPDate.m_Day);
            PPWcxfNativeDll.PPWcxfRec_SetObjData_PPDate(dateL3Inst, 4, onePPDate.m_Hour);
            PPWcxfNativeDll.PPWcxfRec_SetObjData_PPDate(dateL3Inst, 5, onePPDate.m_Minute);
            PPWcxfNativeDll.PPWcxfRec_SetObjData_PPDate(dateL3Inst, 6, onePPDate.m_Second);
            return 1;
        }


        /// <summary>
        /// Adds each other-field string in list order.
        /// </summary>
        private int Internal_Write_Other(IntPtr oneInstRecord, ref PPWcxfRecord oneRecord)
        {
            for (int i = 0; i < oneRecord.m_OtherList.Count; i++)
            {
                PPWcxfNativeDll.PPWcxfRec_Add_Other(oneInstRecord, oneRecord.m_OtherList[i]);
            }

            return 1;
        }


        /// <summary>
        /// Sends m_Note as it is, with no length limit; the reader sizes its buffer from the stored
        /// length.
        /// </summary>
        private int Internal_Write_Note(IntPtr oneInstRecord, ref PPWcxfRecord oneRecord)
        {
            PPWcxfNativeDll.PPWcxfRec_Set_Note(oneInstRecord, oneRecord.m_Note);
            return 1;
        }


        /// <summary>
        /// Adds each business-number string in list order.
        /// </summary>
        private int Internal_Write_UnifiedBusinessNumber(IntPtr oneInstRecord, ref PPWcxfRecord oneRecord)
        {
            for (int i = 0; i < oneRecord.m_UnifiedBusinessNumberList.Count; i++)
            {
                PPWcxfNativeDll.PPWcxfRec_Add_UnifiedBusinessNumber(oneInstRecord, oneRecord.m_UnifiedBusinessNumberList[i]);
            }
            return 1;
        }

        /// <summary>
        /// Sends the six birthday parts in one call without checking them. Whatever the record
        /// holds is written, untouched defaults included.
        /// </summary>
        private int Internal_Write_Birthday(IntPtr oneInstRecord, ref PPWcxfRecord oneRecord)
        {
            PPWcxf_Field_DateType onePPDate = oneRecord.m_Birthday;
            PPWcxfNativeDll.PPWcxfRec_Set_Birthday(oneInstRecord, onePPDate.m_Year, onePPDate.m_Month, onePPDate.m_Day,
                onePPDate.m_Hour, onePPDate.m_Minute, onePPDate.m_Second);
            return 1;
        }

        /// <summary>
        /// Adds each children string in list order.
        /// </summary>
        private int Internal_Write_Children(IntPtr oneInstRecord, ref PPWcxfRecord oneRecord)
        {
            for (int i = 0; i < oneRecord.m_ChildrenList.Count; i++)
            {
                PPWcxfNativeDll.PPWcxfRec_Add_Children(oneInstRecord, oneRecord.m_ChildrenList[i]);
            }
            return 1;
        }

        /// <summary>
        /// Adds each spouse string in list order.
        /// </summary>
        private int Internal_Write_Spouse(IntPtr oneInstRecord, ref PPWcxfRecord oneRecord)
        {
            for (int i = 0; i < oneRecord.m_SpouseList.Count; i++)
            {
                PPWcxfNativeDll.PPWcxfRec_Add_Spouse(oneInstRecord, oneRecord.m_SpouseList[i]);
            }
            return 1;
        }

        /// <summary>
        /// Sends the value unconditionally, whereas the read side assigns it only on success.
        /// </summary>
        private int Internal_Write_BloodType(IntPtr oneInstRecord, ref PPWcxfRecord oneRecord)
        {
            PPWcxfNativeDll.PPWcxfRec_Set_BloodType(oneInstRecord, oneRecord.m_BloodType);
            return 1;
        }

        /// <summary>
        /// Same unconditional set, for m_Sex.
        /// </summary>
        private int Internal_Write_Sex(IntPtr oneInstRecord, ref PPWcxfRecord oneRecord)
        {
            PPWcxfNativeDll.PPWcxfRec_Set_Sex(oneInstRecord, oneRecord.m_Sex);
            return 1;
        }

        /// <summary>
        /// Same unconditional set, for m_Horoscope.
        /// </summary>
        private int Internal_Write_Horoscope(IntPtr oneInstRecord, ref PPWcxfRecord oneRecord)
        {
            PPWcxfNativeDll.PPWcxfRec_Set_Horoscope(oneInstRecord, oneRecord.m_Horoscope);
            return 1;
        }

        /// <summary>
        /// Same unconditional set, for m_Education.
        /// </summary>
        private int Internal_Write_Education(IntPtr oneInstRecord, ref PPWcxfRecord oneRecord)
        {
            PPWcxfNativeDll.PPWcxfRec_Set_Education(oneInstRecord, oneRecord.m_Education);
            return 1;
        }

        /// <summary>
        /// Sends all six parts of m_CreateTime in one call.
        /// </summary>
        private int Internal_Write_CreateTime(IntPtr oneInstRecord, ref PPWcxfRecord oneRecord)
        {
            PPWcxf_Field_DateType tmpData = oneRecord.m_CreateTime;
            PPWcxfNativeDll.PPWcxfRec_Set_CreateTime(oneInstRecord,
                tmpData.m_Year, tmpData.m_Month, tmpData.m_Day,
                tmpData.m_Hour, tmpData.m_Minute, tmpData.m_Second);
            return 1;
        }

        /// <summary>
        /// Same six-part set, for m_ModifiedTime.
        /// </summary>
        private int Internal_Write_ModifiedTime(IntPtr oneInstRecord, ref PPWcxfRecord oneRecord)
        {
            PPWcxf_Field_DateType tmpData = oneRecord.m_ModifiedTime;
            PPWcxfNativeDll.PPWcxfRec_Set_ModifiedTime(oneInstRecord,
                tmpData.m_Year, tmpData.m_Month, tmpData.m_Day,
                tmpData.m_Hour, tmpData.m_Minute, tmpData.m_Second);
            return 1;
        }

        /// <summary>
        /// Same six-part set, for m_RecognizedTime.
        /// </summary>
        private int Internal_Write_RecognizedTime(IntPtr oneInstRecord, ref PPWcxfRecord oneRecord)
        {
            PPWcxf_Field_DateType tmpData = oneRecord.m_RecognizedTime;
            PPWcxfNativeDll.PPWcxfRec_Set_RecognizedTime(oneInstRecord,
                tmpData.m_Year, tmpData.m_Month, tmpData.m_Day,
                tmpData.m_Hour, tmpData.m_Minute, tmpData.m_Second);
            return 1;
        }

        /// <summary>
        /// Copies m_FrontImageSize bytes of the managed array into a temporary unmanaged buffer,
        /// hands the buffer to the native record, and frees it. Nothing is sent when the array is
        /// null, the size is 0 or less, or the array is shorter than the size. For example, size
        /// 5000 with a 4000-byte array skips the set but still frees the buffer.
        /// </summary>
        private int Internal_Write_FrontImage(IntPtr oneInstRecord, ref PPWcxfRecord oneRecord)
        {
            if ((oneRecord.m_FrontImage != null) && (oneRecord.m_FrontImageSize > 0))
            {
                IntPtr UnManagedBuffer = Marshal.AllocHGlobal(oneRecord.m_FrontImageSize);
                if (UnManagedBuffer != IntPtr.Zero)
                {
                    // Guards Marshal.Copy, which throws if asked for more bytes than the array
                    // holds.
                    if (oneRecord.m_FrontImage.Length >= oneRecord.m_FrontImageSize)
                    {
                        Marshal.Copy(oneRecord.m_FrontImage, 0, UnManagedBuffer, oneRecord.m_FrontImageSize);
                        // The buffer lives only until the FreeHGlobal call that follows.
                        PPWcxfNativeDll.PPWcxfRec_Set_FrontImage(oneInstRecord, UnManagedBuffer, oneRecord.m_FrontImageSize);
                    }
                    // Freed on both branches once it has been allocated.
                    Marshal.FreeHGlobal(UnManagedBuffer);
                }
            }

            return 1;
        }

        /// <summary>
        /// Same steps as the front image, using the back-image array and size.
        /// </summary>
        private int Internal_Write_BackImage(IntPtr oneInstRecord, ref PPWcxfRecord oneRecord)
        {
            if ((oneRecord.m_BackImage != null) && (oneRecord.m_BackImageSize > 0))
            {
                IntPtr UnManagedBuffer = Marshal.AllocHGlobal(oneRecord.m_BackImageSize);
                if (UnManagedBuffer != IntPtr.Zero)
                {
                    if (oneRecord.m_BackImage.Length >= oneRecord.m_BackImageSize)
                    {
                        Marshal.Copy(oneRecord.m_BackImage, 0, UnManagedBuffer, oneRecord.m_BackImageSize);
                        PPWcxfNativeDll.PPWcxfRec_Set_BackImage(oneInstRecord, UnManagedBuffer, oneRecord.m_BackImageSize);
                    }
                    Marshal.FreeHGlobal(UnManagedBuffer);
                }
            }

            return 1;
        }


        /// <summary>
        /// Same steps again for the photo, using m_Photo and m_PhotoSize.
        /// </summary>
        private int Internal_Write_PhotoImage(IntPtr oneInstRecord, ref PPWcxfRecord oneRecord)
        {
            if ((oneRecord.m_Photo != null) && (oneRecord.m_PhotoSize > 0))
            {
                IntPtr UnManagedBuffer = Marshal.AllocHGlobal(oneRecord.m_PhotoSize);
                if (UnManagedBuffer != IntPtr.Zero)
                {
                    if (oneRecord.m_Photo.Length >= oneRecord.m_PhotoSize)
                    {
                        Marshal.Copy(oneRecord.m_Photo, 0, UnManagedBuffer, oneRecord.m_PhotoSize);
                        PPWcxfNativeDll.PPWcxfRec_Set_PhotoImage(oneInstRecord, UnManagedBuffer, oneRecord.m_PhotoSize);
                    }
                    Marshal.FreeHGlobal(UnManagedBuffer);
                }
            }

            return 1;
        }


    }
}
