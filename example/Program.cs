using System;
using System.Collections.Generic;
using System.Globalization;
using Parser;
using SteelBlocks;
using SteelSection;

namespace Example
{
    /// <summary>
    /// Usage: "list text" family "section name" thickness-in-mm, e.g. "1A5 8 10A20K5" IPE "IPE 200" 12
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            ScanToArray scan = new ScanToArray();
            List<int> list = new List<int>();
            scan.ParseToList(args[0], ref list);
            Console.WriteLine("Parsed: " + String.Join(" ", list));
            Console.WriteLine("Written back: " + scan.ListToString(ref list, "-"));

            StSection.InstallationPath = AppContext.BaseDirectory;
            List<String> tables = new List<String>();
            List<String> sizes = new List<String>();
            DataBase.GetTableNames(tables);
            DataBase.GetSectionsList(tables[0], args[1], sizes);
            Console.WriteLine(args[1] + " in " + tables[0] + ": " + String.Join(", ", sizes));

            double t = Double.Parse(args[3], CultureInfo.InvariantCulture);
            if (sizes.Contains(args[2]))
            {
                StSection section = new StSection(tables[0], args[1], args[2]);
                Console.WriteLine(section.Name + ": A = " + section.A + " cm2, Iy = " + section.Iy + " cm4, Iz = " + section.Iz + " cm4, mass = " + section.M + " kg/m");
                Console.WriteLine(section.Nazwa() + " at " + t + " mm: Re = " + section.Re(t) + " MPa, Rm = " + section.Rm(t) + " MPa");
            }
            else
                Console.WriteLine(args[2] + " isn't in " + args[1]);

            sProfile sheet = new sProfile { t = t, bl = 200 };
            sheet.CalcSheetMass();
            Console.WriteLine("Sheet " + t + " x 200 mm: " + sheet.m + " kg/m");
        }
    }
}
