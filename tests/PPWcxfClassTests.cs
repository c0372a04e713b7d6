/*
 * Round-trip tests for PPWcxfClass. Each test opens a file at a fresh temporary path in write mode
 * (second argument 1), writes root info or cards, and closes it. It then reopens the file in read
 * mode (0) and checks what comes back. Cards are built by MakeCard from the Date, Two and Bytes
 * helpers. Expected and read objects are compared as indented JSON through Fields, so every nested
 * list must match in content and order. xUnit creates a new instance per test, so each test has
 * its own m_Path, which Dispose deletes afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using Sollano.W7S.PPWcxfNetLib;
using Xunit;

public class PPWcxfClassTests : IDisposable
{
    /// <summary>
    /// The GUID name keeps parallel tests apart; nothing is created here, the tests create the file
    /// by opening it with mode 1.
    /// </summary>
    private readonly String m_Path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".wcxf");

    public void Dispose()
    {
        // File.Delete does not throw when the file is absent, so a test that never wrote the file
        // still disposes without error.
        File.Delete(m_Path);
    }

    /// <summary>
    /// Fixes the time at 23:59 on 31 December; only year and second vary, e.g. Date(2020, 2) is
    /// 2020-12-31 23:59:02.
    /// </summary>
    private static PPWcxf_Field_DateType Date(int year, int second)
    {
        PPWcxf_Field_DateType date = new PPWcxf_Field_DateType();
        date.m_Year = year;
        date.m_Month = 12;
        date.m_Day = 31;
        date.m_Hour = 23;
        date.m_Minute = 59;
        date.m_Second = second;
        return date;
    }

    private static List<String> Two(String value)
    {
        // Two distinct entries per list, e.g. Two("Kid") gives "Kid 1" and "Kid 2", so lost,
        // duplicated or reordered items fail the comparison.
        return new List<String> { value + " 1", value + " 2" };
    }

    private static byte[] Bytes(int size, int seed)
    {
        byte[] data = new byte[size];
        for (int i = 0; i < size; i++)
        {
            // The cast keeps the low byte, so seed 255 gives 0, 255, 254, ... and seed 1 gives
            // 0..255 over 256 bytes.
            data[i] = (byte)(i * seed);
        }
        return data;
    }

    // A card with every field of PPWcxfRecord filled, several items per list and two L1 entries per type.
    private static PPWcxfRecord MakeCard(int n)
    {
        PPWcxfRecord card = new PPWcxfRecord();
        // Values derived from n make the two cards differ, so reading them back swapped would
        // fail.
        card.m_RecogLang_Front = n;
        card.m_RecogLang_Back = n + 10;
        // Sizes here match their array lengths; the error test covers a mismatch.
        card.m_FrontImage = Bytes(256, 1);
        card.m_FrontImageSize = 256;
        card.m_BackImage = Bytes(300, n + 2);
        card.m_BackImageSize = 300;
        card.m_Photo = Bytes(17, 255);
        card.m_PhotoSize = 17;
        card.m_ImageFlag = 7;
        card.m_GroupList = Two("Group");
        card.m_UniqueID = "ID-" + n;
        // Non-ASCII text, a tab, and LF, CRLF and a backslash in the note check that these
        // characters survive the file format unchanged.
        card.m_NickNameList = Two("小明");
        card.m_PositionList = Two("Manager");
        card.m_DepartmentList = Two("Sales");
        card.m_SkypeList = Two("skype");
        card.m_OtherList = Two("other\tvalue");
        card.m_Note = "Line one\nLine two\r\nÜber \\ three " + n;
        card.m_UnifiedBusinessNumberList = Two("1234567");
        card.m_ChildrenList = Two("Kid");
        card.m_SpouseList = Two("Spouse");
        card.m_BloodType = "AB";
        card.m_Sex = "M";
        card.m_Horoscope = "Leo";
        // An empty string must read back as empty; a null would change the JSON and fail the
        // comparison.
        card.m_Education = "";
        card.m_Birthday = Date(1980, n);
        card.m_CreateTime = Date(2020, n);
        card.m_ModifiedTime = Date(2021, n);
        card.m_RecognizedTime = Date(2022, n);
        for (int i = 0; i < 2; i++)
        {
            PPWcxf_Field_Name name = new PPWcxf_Field_Name();
            name.m_Name_Full = "王小明 " + n + i;
            name.m_Name_First = "小明";
            name.m_Name_Middle = "M";
            name.m_Name_Last = "Müller";
            name.m_Name_PhoneticFull = "Wang Xiaoming";
            name.m_Name_PhoneticFirst = "Xiaoming";
            name.m_Name_PhoneticMiddle = "Em";
            name.m_Name_PhoneticLast = "Wang";
            name.m_Name_Prefix = "Dr.";
            name.m_Name_Suffix = "Jr.";
            card.m_Name.Add(name);

            PPWcxf_Field_Company company = new PPWcxf_Field_Company();
            company.m_Company_Name = "Sollano 股份有限公司 " + i;
            company.m_Company_Phonetic = "Sollano";
            card.m_Company.Add(company);

            PPWcxf_Field_Phone phone = new PPWcxf_Field_Phone();
            phone.m_Phone_Work = Two("+886-2-1" + i);
            phone.m_Phone_Home = Two("home");
            phone.m_Phone_Other = Two("other");
            phone.m_Phone_Mobile = Two("mobile");
            phone.m_Phone_Main = Two("main");
            phone.m_Phone_Primary = Two("primary");
            phone.m_Phone_iPhone = Two("iphone");
            phone.m_Phone_Pager = Two("pager");
            phone.m_Phone_WorkFax = Two("workfax");
            phone.m_Phone_HomeFax = Two("homefax");
            phone.m_Phone_OtherFax = Two("otherfax");
            phone.m_Phone_GoogleVoice = Two("voice");
            card.m_Phone.Add(phone);

            PPWcxf_Field_Address address = new PPWcxf_Field_Address();
            for (int j = 0; j < 2; j++)
            {
                PPWcxf_Field_AddressL3 l3 = new PPWcxf_Field_AddressL3();
                l3.m_Street = "忠孝東路 " + i + j;
                l3.m_City = "Taipei";
                l3.m_State = "TW";
                l3.m_ZIP = "106";
                l3.m_Country = "Taiwan";
                l3.m_CountryCode = "886";
                l3.m_GPS = "25.04,121.56";
                l3.m_Format = j + 1;
                // One l3 instance goes into all three lists. The comparison sees only values, so
                // the reader may return separate objects.
                address.m_Work.Add(l3);
                address.m_Home.Add(l3);
                address.m_Other.Add(l3);
            }
            card.m_Address.Add(address);

            PPWcxf_Field_Email email = new PPWcxf_Field_Email();
            email.m_Work = Two("work@example.com");
            email.m_Home = Two("home@example.com");
            email.m_Other = Two("other@example.com");
            card.m_Email.Add(email);

            PPWcxf_Field_URL url = new PPWcxf_Field_URL();
            url.m_HomePage = Two("http://home.page");
            url.m_Work = Two("http://work");
            url.m_Home = Two("http://home");
            url.m_Facebook = Two("fb");
            url.m_Twitter = Two("tw");
            url.m_Plurk = Two("plurk");
            url.m_LinkedIn = Two("linkedin");
            url.m_Profile = Two("profile");
            url.m_Blog = Two("blog");
            url.m_Other = Two("other");
            card.m_URL.Add(url);

            PPWcxf_Field_IM im = new PPWcxf_Field_IM();
            PPWcxf_Field_IML3 iml3 = new PPWcxf_Field_IML3();
            iml3.m_AIM = Two("aim");
            iml3.m_YahooMessenger = Two("yahoo");
            iml3.m_MSN = Two("msn");
            iml3.m_ICQ = Two("icq");
            iml3.m_Jabber = Two("jabber");
            iml3.m_QQ = Two("qq");
            iml3.m_GoogleTalk = Two("gtalk");
            // The same IML3 is added twice, so a duplicate entry must read back as two entries.
            im.m_Work.Add(iml3);
            im.m_Work.Add(iml3);
            im.m_Home.Add(iml3);
            im.m_Other.Add(iml3);
            card.m_IM.Add(im);

            PPWcxf_Field_Date date = new PPWcxf_Field_Date();
            date.m_Anniversary.Add(Date(2000, i));
            date.m_Anniversary.Add(Date(2001, i));
            date.m_Other.Add(Date(2002, i));
            card.m_Date.Add(date);
        }
        return card;
    }

    private static String Fields(Object value)
    {
        // Without IncludeFields, System.Text.Json serializes only public properties, so members
        // that are fields would drop out of the comparison.
        return JsonSerializer.Serialize(value, new JsonSerializerOptions { IncludeFields = true, WriteIndented = true });
    }

    [Fact]
    public void RootInfoIsWrittenAndReadBack()
    {
        PPWcxfClass writer = new PPWcxfClass();
        // Mode 1 opens for writing and must return a non-zero handle.
        IntPtr fileH = writer.OpenWCXFFile(m_Path, 1);
        Assert.NotEqual(IntPtr.Zero, fileH);
        // Root values are set as fields on the object and reach the file only through
        // WriteRootInfo, which must return 1.
        writer.m_Generator = "PPW 名片王";
        writer.m_FileID = "file-42";
        writer.m_FormatVersion = 3;
        writer.m_CardCount = 2;
        writer.m_FileCreateTime = Date(2026, 7);
        Assert.Equal(1, writer.WriteRootInfo(fileH));
        Assert.Equal(1, writer.CloseWCXFFile(fileH));

        PPWcxfClass reader = new PPWcxfClass();
        // A fresh reader shows that opening with mode 0 alone fills the root fields, with no
        // separate read call.
        fileH = reader.OpenWCXFFile(m_Path, 0);
        Assert.NotEqual(IntPtr.Zero, fileH);
        Assert.Equal("PPW 名片王", reader.m_Generator);
        Assert.Equal("file-42", reader.m_FileID);
        Assert.Equal(3, reader.m_FormatVersion);
        Assert.Equal(2, reader.m_CardCount);
        Assert.Equal(Fields(Date(2026, 7)), Fields(reader.m_FileCreateTime));
        Assert.Equal(1, reader.CloseWCXFFile(fileH));
    }

    [Fact]
    public void CardsWithEveryFieldAreWrittenAndReadBackInOrder()
    {
        PPWcxfClass wcxf = new PPWcxfClass();
        IntPtr fileH = wcxf.OpenWCXFFile(m_Path, 1);
        for (int n = 1; n <= 2; n++)
        {
            PPWcxfRecord card = MakeCard(n);
            wcxf.WriteOneCard(fileH, ref card);
        }
        wcxf.CloseWCXFFile(fileH);

        fileH = wcxf.OpenWCXFFile(m_Path, 0);
        // first and third start as null and second as an empty record; GetOneCard must fill either
        // kind.
        PPWcxfRecord first = null;
        PPWcxfRecord second = new PPWcxfRecord();
        PPWcxfRecord third = null;
        Assert.Equal(1, wcxf.GetOneCard(fileH, ref first));
        Assert.Equal(1, wcxf.GetOneCard(fileH, ref second));
        // After the two written cards, a third call returns 0, marking the end of the cards.
        Assert.Equal(0, wcxf.GetOneCard(fileH, ref third));
        wcxf.CloseWCXFFile(fileH);

        // MakeCard is deterministic, so calling it again rebuilds the expected values.
        Assert.Equal(Fields(MakeCard(1)), Fields(first));
        Assert.Equal(Fields(MakeCard(2)), Fields(second));
    }

    [Fact]
    public void ErrorPathsWriteAndReadNothing()
    {
        PPWcxfClass wcxf = new PPWcxfClass();
        PPWcxfRecord card = null;
        // Opening a missing file for reading returns IntPtr.Zero, and GetOneCard on that handle
        // returns 0 rather than throwing.
        IntPtr missing = wcxf.OpenWCXFFile(m_Path + ".missing", 0);
        Assert.Equal(IntPtr.Zero, missing);
        Assert.Equal(0, wcxf.GetOneCard(missing, ref card));

        IntPtr fileH = wcxf.OpenWCXFFile(m_Path, 1);
        PPWcxfRecord none = null;
        // A null record must add no card; the read below finds exactly one.
        wcxf.WriteOneCard(fileH, ref none);
        card = new PPWcxfRecord();
        // Null strings must be dropped from lists: { "a", null, "b" } reads back as { "a", "b" }.
        card.m_GroupList = new List<String> { "a", null, "b" };
        PPWcxf_Field_Phone phone = new PPWcxf_Field_Phone();
        phone.m_Phone_Work = new List<String> { null, "1" };
        // Entries holding nothing, such as this empty phone and the empty IM, email, URL, address
        // and date, must be skipped. The phone with "1" and the IM with QQ under m_Home remain.
        card.m_Phone.Add(new PPWcxf_Field_Phone());
        card.m_Phone.Add(phone);
        PPWcxf_Field_IM im = new PPWcxf_Field_IM();
        PPWcxf_Field_IML3 iml3 = new PPWcxf_Field_IML3();
        iml3.m_QQ = new List<String> { null, "qq" };
        // The empty IML3 in m_Work vanishes while the filled one in m_Home stays, so readIM.m_Work
        // ends up empty.
        im.m_Work.Add(new PPWcxf_Field_IML3());
        im.m_Home.Add(iml3);
        card.m_IM.Add(new PPWcxf_Field_IM());
        card.m_IM.Add(im);
        card.m_Email.Add(new PPWcxf_Field_Email());
        card.m_URL.Add(new PPWcxf_Field_URL());
        card.m_Address.Add(new PPWcxf_Field_Address());
        card.m_Date.Add(new PPWcxf_Field_Date());
        // A declared size of 3 for a 2-byte array must drop the front image, which reads back as
        // null with size 0.
        card.m_FrontImage = new byte[2];
        card.m_FrontImageSize = 3;
        // m_ImageFlag is not set on this card, yet the read-back card is asserted to hold 4, with
        // only the photo present.
        card.m_Photo = new byte[] { 9 };
        card.m_PhotoSize = 1;
        wcxf.WriteOneCard(fileH, ref card);
        wcxf.CloseWCXFFile(fileH);

        fileH = wcxf.OpenWCXFFile(m_Path, 0);
        PPWcxfRecord read = null;
        Assert.Equal(1, wcxf.GetOneCard(fileH, ref read));
        // none is still null here; this second read returning 0 confirms the null write added no
        // card.
        Assert.Equal(0, wcxf.GetOneCard(fileH, ref none));
        wcxf.CloseWCXFFile(fileH);

        Assert.Equal(new List<String> { "a", "b" }, read.m_GroupList);
        Assert.Equal(new List<String> { "1" }, Assert.Single(read.m_Phone).m_Phone_Work);
        PPWcxf_Field_IM readIM = Assert.Single(read.m_IM);
        Assert.Empty(readIM.m_Work);
        Assert.Equal(new List<String> { "qq" }, Assert.Single(readIM.m_Home).m_QQ);
        Assert.Empty(read.m_Email);
        Assert.Empty(read.m_URL);
        Assert.Empty(read.m_Address);
        Assert.Empty(read.m_Date);
        Assert.Equal(4, read.m_ImageFlag);
        Assert.Equal(0, read.m_FrontImageSize);
        Assert.Null(read.m_FrontImage);
        Assert.Equal(new byte[] { 9 }, read.m_Photo);
    }
}
