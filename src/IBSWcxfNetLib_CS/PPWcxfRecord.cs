using System;
using System.Collections.Generic;

namespace Sollano.W7S.PPWcxfNetLib
{
    public class PPWcxfRecord
    {
        public int m_ImageFlag;

        public int m_RecogLang_Front;
        public int m_RecogLang_Back;

        public int m_FrontImageSize;
        public byte[] m_FrontImage;

        public int m_BackImageSize;
        public byte[] m_BackImage;

        public int m_PhotoSize;
        public byte[] m_Photo;

        public List<String> m_GroupList = new List<String>();

        public String m_UniqueID = "";

        public List<PPWcxf_Field_Name> m_Name = new List<PPWcxf_Field_Name>();

        public List<String> m_NickNameList = new List<String>();

        public List<String> m_PositionList = new List<String>();

        public List<String> m_DepartmentList = new List<String>();

        public List<PPWcxf_Field_Company> m_Company = new List<PPWcxf_Field_Company>();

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

        public PPWcxf_Field_DateType m_Birthday = new PPWcxf_Field_DateType();

        public List<String> m_ChildrenList = new List<String>();

        public List<String> m_SpouseList = new List<String>();

        public String m_BloodType = "";

        public String m_Sex = "";

        public String m_Horoscope = "";

        public String m_Education = "";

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
}
