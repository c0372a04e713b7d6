/*
 * Main uses one PPWcxfClass object and one file handle to write, then a second object and handle
 * to read. Writing goes open with mode 1, set the root fields on the object, WriteRootInfo, one
 * WriteOneCard per record built by MakeCard, then close. Reading opens with mode 0, reads the root
 * fields straight off the object with no separate read call, and calls GetOneCard until it stops
 * returning 1.
 */
using System;

namespace Sollano.W7S.PPWcxfNetLib.Example
{
    // Writes two cards with root info to a WCXF file, then reads the file back and prints what it holds.
    public class Program
    {
        /// <summary>
        /// Returns 1 if there is not exactly one argument or if either open gives IntPtr.Zero, and
        /// returns 0 after the read loop ends.
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.WriteLine("usage: Sollano.W7S.PPWcxfNetLib.Example <file.wcxf>");
                return 1;
            }

            PPWcxfClass wcxf = new PPWcxfClass();
            // A zero handle means the open failed. Per its message, mode 1 opens for writing and
            // mode 0 for reading.
            IntPtr fileH = wcxf.OpenWCXFFile(args[0], 1);
            if (fileH == IntPtr.Zero)
            {
                Console.WriteLine("cannot write " + args[0]);
                return 1;
            }
            // A single snapshot means all six time parts come from the same instant, so a second
            // or minute boundary cannot be crossed between them.
            DateTime now = DateTime.Now;
            wcxf.m_Generator = "Sollano.W7S.PPWcxfNetLib example";
            wcxf.m_FileID = Guid.NewGuid().ToString();
            wcxf.m_FormatVersion = 1;
            // Set to 2 to match the two WriteOneCard calls below.
            wcxf.m_CardCount = 2;
            wcxf.m_FileCreateTime.m_Year = now.Year;
            wcxf.m_FileCreateTime.m_Month = now.Month;
            wcxf.m_FileCreateTime.m_Day = now.Day;
            wcxf.m_FileCreateTime.m_Hour = now.Hour;
            wcxf.m_FileCreateTime.m_Minute = now.Minute;
            wcxf.m_FileCreateTime.m_Second = now.Second;
            // WriteRootInfo takes only the handle, so it takes the root values from the fields set
            // above. They must be assigned first.
            wcxf.WriteRootInfo(fileH);

            PPWcxfRecord oneRecord = MakeCard("王小明", "Sollano Ltd.", "Manager", "Sales", "+886-2-2345-6789", "+886-912-345-678",
                "xiaoming@example.com", "No. 1, Zhongxiao E. Rd.", "Taipei");
            wcxf.WriteOneCard(fileH, ref oneRecord);
            oneRecord = MakeCard("Anna Müller", "Beispiel GmbH", "Engineer", "Research", "+49-30-123456", "+49-170-1234567",
                "anna@example.de", "Hauptstraße 5", "Berlin");
            wcxf.WriteOneCard(fileH, ref oneRecord);
            // The write handle is closed before the same path is reopened for reading.
            wcxf.CloseWCXFFile(fileH);

            // A fresh object, so the root fields printed below can only have come from the file.
            PPWcxfClass reader = new PPWcxfClass();
            fileH = reader.OpenWCXFFile(args[0], 0);
            if (fileH == IntPtr.Zero)
            {
                Console.WriteLine("cannot read " + args[0]);
                return 1;
            }
            PPWcxf_Field_DateType t = reader.m_FileCreateTime;
            Console.WriteLine("Generator: " + reader.m_Generator);
            Console.WriteLine("File ID: " + reader.m_FileID);
            Console.WriteLine("Format version: " + reader.m_FormatVersion);
            Console.WriteLine("Card count: " + reader.m_CardCount);
            // D4 and D2 zero-pad the fields: for example, year 7 prints as 0007 and month 3 as 03.
            Console.WriteLine(String.Format("Create time: {0:D4}-{1:D2}-{2:D2} {3:D2}:{4:D2}:{5:D2}",
                t.m_Year, t.m_Month, t.m_Day, t.m_Hour, t.m_Minute, t.m_Second));

            int i;
            PPWcxfRecord card = null;
            // Any return value other than 1 ends the loop. i only numbers the printed cards,
            // starting at 1.
            for (i = 1; reader.GetOneCard(fileH, ref card) == 1; i++)
            {
                // Indexing [0] relies on each card having at least one name, company, phone and
                // email entry, as MakeCard gives it.
                Console.WriteLine("Card " + i + ": " + card.m_Name[0].m_Name_Full);
                Console.WriteLine("  Company: " + card.m_Company[0].m_Company_Name);
                Console.WriteLine("  Position: " + String.Join(", ", card.m_PositionList));
                Console.WriteLine("  Department: " + String.Join(", ", card.m_DepartmentList));
                Console.WriteLine("  Work phone: " + String.Join(", ", card.m_Phone[0].m_Phone_Work));
                Console.WriteLine("  Mobile phone: " + String.Join(", ", card.m_Phone[0].m_Phone_Mobile));
                Console.WriteLine("  Email: " + String.Join(", ", card.m_Email[0].m_Work));
                // GetOneCard adds to the lists of the record it is given: each card starts from null.
                card = null;
            }
            reader.CloseWCXFFile(fileH);
            return 0;
        }

        /// <summary>
        /// Builds a record with exactly one entry in each of the name, company, phone, email and
        /// address lists. Position and department are added as single strings.
        /// </summary>
        private static PPWcxfRecord MakeCard(String fullName, String company, String position, String department,
            String workPhone, String mobilePhone, String email, String street, String city)
        {
            PPWcxfRecord oneRecord = new PPWcxfRecord();
            PPWcxf_Field_Name oneName = new PPWcxf_Field_Name();
            oneName.m_Name_Full = fullName;
            oneRecord.m_Name.Add(oneName);

            PPWcxf_Field_Company oneCompany = new PPWcxf_Field_Company();
            oneCompany.m_Company_Name = company;
            oneRecord.m_Company.Add(oneCompany);

            oneRecord.m_PositionList.Add(position);
            oneRecord.m_DepartmentList.Add(department);

            PPWcxf_Field_Phone onePhone = new PPWcxf_Field_Phone();
            onePhone.m_Phone_Work.Add(workPhone);
            onePhone.m_Phone_Mobile.Add(mobilePhone);
            oneRecord.m_Phone.Add(onePhone);

            PPWcxf_Field_Email oneEmail = new PPWcxf_Field_Email();
            oneEmail.m_Work.Add(email);
            oneRecord.m_Email.Add(oneEmail);

            PPWcxf_Field_Address oneAddress = new PPWcxf_Field_Address();
            // Only street and city are set, filed as a work address.
            PPWcxf_Field_AddressL3 oneWork = new PPWcxf_Field_AddressL3();
            oneWork.m_Street = street;
            oneWork.m_City = city;
            oneAddress.m_Work.Add(oneWork);
            oneRecord.m_Address.Add(oneAddress);
            return oneRecord;
        }
    }
}
