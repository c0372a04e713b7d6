/*
 * Holds one contact record as a tree of plain mutable objects whose members are all public fields,
 * with no methods, so callers read and write the fields directly and keep them consistent
 * themselves. A PPWcxfRecord sits at the root and refers to lists of the nested field classes,
 * which in turn split values by kind into further lists of strings or of deeper objects. Every
 * list and string field starts as an empty instance rather than null, byte arrays start null and
 * integers start at zero.
 */
using System;
using System.Collections.Generic;

namespace Sollano.W7S.PPWcxfNetLib
{
    public class PPWcxfRecord
    {
        /// <summary>
        /// Defaults to 0, and no code here reads or interprets it.
        /// </summary>
        public int m_ImageFlag;

        public int m_RecogLang_Front;
        public int m_RecogLang_Back;

        /// <summary>
        /// The size is stored apart from the array, and nothing here sets it or checks it against
        /// m_FrontImage.Length. The array starts null, so a reader must test it for null before
        /// trusting a nonzero size.
        /// </summary>
        public int m_FrontImageSize;
        public byte[] m_FrontImage;

        public int m_BackImageSize;
        public byte[] m_BackImage;

        public int m_PhotoSize;
        public byte[] m_Photo;

        /// <summary>
        /// Initialising each list at declaration lets a new record be appended to without null
        /// checks. An empty list means the record has no entries of that kind.
        /// </summary>
        public List<String> m_GroupList = new List<String>();

        public String m_UniqueID = "";

        /// <summary>
        /// A list rather than a single object, so one record can carry several names, each with its
        /// own parts.
        /// </summary>
        public List<PPWcxf_Field_Name> m_Name = new List<PPWcxf_Field_Name>();

        public List<String> m_NickNameList = new List<String>();

        public List<String> m_PositionList = new List<String>();

        public List<String> m_DepartmentList = new List<String>();

        public List<PPWcxf_Field_Company> m_Company = new List<PPWcxf_Field_Company>();

        /// <summary>
        /// Phone numbers nest two levels deep: a list of PPWcxf_Field_Phone objects, each holding a
        /// separate string list per kind. To reach every number, a reader must loop over both
        /// levels.
        /// </summary>
        public List<PPWcxf_Field_Phone> m_Phone = new List<PPWcxf_Field_Phone>();

        public List<String> m_SkypeList = new List<String>();

        public List<PPWcxf_Field_Address> m_Address = new List<PPWcxf_Field_Address>();

        public List<PPWcxf_Field_Email> m_Email = new List<PPWcxf_Field_Email>();

        public List<PPWcxf_Field_URL> m_URL = new List<PPWcxf_Field_URL>();

        public List<PPWcxf_Field_IM> m_IM = new List<PPWcxf_Field_IM>();

        public List<PPWcxf_Field_Date> m_Date = new List<PPWcxf_Field_Date>();

        public List<String> m_OtherList = new List<String>();

        public String m_Note = "";

        public List<String> m_UnifiedBusinessNumberList = new List<String>();

        /// <summary>
        /// A single instance created with the record, so all six parts read 0 until a caller fills
        /// them.
        /// </summary>
        public PPWcxf_Field_DateType m_Birthday = new PPWcxf_Field_DateType();

        public List<String> m_ChildrenList = new List<String>();

        public List<String> m_SpouseList = new List<String>();

        public String m_BloodType = "";

        public String m_Sex = "";

        public String m_Horoscope = "";

        public String m_Education = "";

        /// <summary>
        /// Each timestamp gets its own instance, so editing one leaves the others unchanged.
        /// Assigning one field to another would make both share one object, because the class is a
        /// reference type.
        /// </summary>
        public PPWcxf_Field_DateType m_CreateTime = new PPWcxf_Field_DateType();

        public PPWcxf_Field_DateType m_ModifiedTime = new PPWcxf_Field_DateType();

        public PPWcxf_Field_DateType m_RecognizedTime = new PPWcxf_Field_DateType();
    }

    public class PPWcxf_Field_IM
    {
        public List<PPWcxf_Field_IML3> m_Work = new List<PPWcxf_Field_IML3>();

        public List<PPWcxf_Field_IML3> m_Home = new List<PPWcxf_Field_IML3>();

        public List<PPWcxf_Field_IML3> m_Other = new List<PPWcxf_Field_IML3>();
    }

    public class PPWcxf_Field_URL
    {
        public List<String> m_HomePage = new List<String>();

        public List<String> m_Work = new List<String>();

        public List<String> m_Home = new List<String>();

        public List<String> m_Facebook = new List<String>();

        public List<String> m_Twitter = new List<String>();

        public List<String> m_Plurk = new List<String>();

        public List<String> m_LinkedIn = new List<String>();

        public List<String> m_Profile = new List<String>();

        public List<String> m_Blog = new List<String>();

        public List<String> m_Other = new List<String>();
    }

    /// <summary>
    /// Six integers with no range checks, so values such as month 0 or day 31 in February are
    /// stored as given. Passing an all-zero instance straight to the DateTime constructor would
    /// throw ArgumentOutOfRangeException.
    /// </summary>
    public class PPWcxf_Field_DateType
    {
        public int m_Year;

        public int m_Month;

        public int m_Day;

        public int m_Hour;

        public int m_Minute;

        public int m_Second;
    }

    public class PPWcxf_Field_Name
    {
        public String m_Name_Full = "";

        public String m_Name_First = "";

        public String m_Name_Middle = "";

        public String m_Name_Last = "";

        public String m_Name_PhoneticFull = "";

        public String m_Name_PhoneticFirst = "";

        public String m_Name_PhoneticMiddle = "";

        public String m_Name_PhoneticLast = "";

        public String m_Name_Prefix = "";

        public String m_Name_Suffix = "";
    }

    public class PPWcxf_Field_Company
    {
        public String m_Company_Name = "";

        public String m_Company_Phonetic = "";
    }

    public class PPWcxf_Field_Phone
    {
        public List<String> m_Phone_Work = new List<String>();

        public List<String> m_Phone_Home = new List<String>();

        public List<String> m_Phone_Other = new List<String>();

        public List<String> m_Phone_Mobile = new List<String>();

        public List<String> m_Phone_Main = new List<String>();

        public List<String> m_Phone_Primary = new List<String>();

        public List<String> m_Phone_iPhone = new List<String>();

        public List<String> m_Phone_Pager = new List<String>();

        public List<String> m_Phone_WorkFax = new List<String>();

        public List<String> m_Phone_HomeFax = new List<String>();

        public List<String> m_Phone_OtherFax = new List<String>();

        public List<String> m_Phone_GoogleVoice = new List<String>();
    }

    /// <summary>
    /// Each address object splits its entries into work, home and other lists of
    /// PPWcxf_Field_AddressL3, adding a third level below the record's m_Address list.
    /// </summary>
    public class PPWcxf_Field_Address
    {
        public List<PPWcxf_Field_AddressL3> m_Work = new List<PPWcxf_Field_AddressL3>();

        public List<PPWcxf_Field_AddressL3> m_Home = new List<PPWcxf_Field_AddressL3>();

        public List<PPWcxf_Field_AddressL3> m_Other = new List<PPWcxf_Field_AddressL3>();
    }

    /// <summary>
    /// All strings start empty and m_Format starts at 0. m_GPS is kept as plain text, and nothing
    /// here parses or validates it.
    /// </summary>
    public class PPWcxf_Field_AddressL3
    {
        public String m_Street = "";

        public String m_City = "";

        public String m_State = "";

        public String m_ZIP = "";

        public String m_Country = "";

        public String m_CountryCode = "";

        public String m_GPS = "";

        public int m_Format;
    }

    public class PPWcxf_Field_Email
    {
        public List<String> m_Work = new List<String>();

        public List<String> m_Home = new List<String>();

        public List<String> m_Other = new List<String>();
    }

    /// <summary>
    /// One string list per messaging service, so a single work, home or other entry can hold
    /// several accounts per service.
    /// </summary>
    public class PPWcxf_Field_IML3
    {
        public List<String> m_AIM = new List<String>();

        public List<String> m_YahooMessenger = new List<String>();

        public List<String> m_MSN = new List<String>();

        public List<String> m_ICQ = new List<String>();

        public List<String> m_Jabber = new List<String>();

        public List<String> m_QQ = new List<String>();

        public List<String> m_GoogleTalk = new List<String>();
    }

    /// <summary>
    /// Anniversaries and other dates are lists of PPWcxf_Field_DateType, so each date carries the
    /// same six unchecked integer parts as m_Birthday.
    /// </summary>
    public class PPWcxf_Field_Date
    {
        public List<PPWcxf_Field_DateType> m_Anniversary = new List<PPWcxf_Field_DateType>();

        public List<PPWcxf_Field_DateType> m_Other = new List<PPWcxf_Field_DateType>();
    }
}
