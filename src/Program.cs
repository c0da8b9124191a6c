using System;
using System.IO;
using System.Xml;

namespace TofCalWriter
{


    class Program
    {


        static int Main()
        {

            Console.WriteLine("Tof Cal Reader v0.1");

            XmlDocument doc = new XmlDocument();
            Simmian2007Lib.SimmianBoard SimmianObj = null;

            // Binds to the board's COM class by its CLSID; if creation fails the program exits
            // with -4 before any reads.
            try { SimmianObj = (Simmian2007Lib.SimmianBoard)System.Activator.CreateInstance(System.Runtime.InteropServices.Marshal.GetTypeFromCLSID(new System.Guid("6EC690C4-C39E-4B97-9F3D-0F6EC242F4A9"))); }
            catch { Console.WriteLine("Can't find Simmian SW."); return -4; }

            // Reads 0x4000 bytes of the A0 device in 512 chunks; for example, the second chunk
            // starts at 0x20 and is labelled "0020".
            for (int index = 0; index < 0x4000; index += 0x20)
            {

                string addr = string.Format("{0:X4}", index);

                int TotalSize = 0x40;
                // 0x40 / 2 gives 32, equal to the 0x20 stride, so consecutive reads cover the
                // range without gaps or overlap.
                string size = string.Format("{0:D}", TotalSize / 2);

                string cmd = "<Commands>"
                + "<IIC id='A0'>" + "<Read addr='" + addr + "' size='" + size + "'>Data</Read>" + "</IIC>"
                + "<Wait>10</Wait>"
                + "</Commands>";
                string ret = null;
                SimmianObj.Command(cmd, out ret);


                // LoadXml replaces the shared document's previous reply.
                doc.LoadXml(ret);
                XmlNode dataXml = doc.SelectSingleNode("/Results/Data");

                // A reply lacking /Results/Data is echoed and ends the run with -5; earlier lines
                // stay in the file.
                if (dataXml == null) { Console.WriteLine(ret); return -5; }

                String FileName = "read data.txt";

                Console.Write(addr + "    ");
                Console.Write(dataXml.InnerText + "\n");

                // The first chunk truncates the file, and later chunks prepend CRLF, so the file
                // has no trailing newline.
                if (index == 0)
                    File.WriteAllText(FileName, addr + "    " + dataXml.InnerText);
                else
                    File.AppendAllText(FileName, "\r\n" + addr + "    " + dataXml.InnerText);

            }

            return 0;
        } // end Main

    } // end CLASS Program



}
