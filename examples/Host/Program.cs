// Does the host's part: creates the module, opens a data bank and prints its equipment.
// Usage: Host.exe [PROJECT-DATABASE] [select=ID,ID,...] [filter=ID:VALUE ...] [moveto=ID:VALUE]
using System;
using System.Collections.Generic;
using System.Globalization;
using BelneLia.BatchPlus;
using BelneLia.BatchPlus.Interfaces.Equipment;

namespace Host
{
    class Program
    {
        static void Main(string[] args)
        {
            EquipComponentModule module = new EquipComponentModule();
            module.Initialize();
            string[] names = module.GetDataBankNames();
            foreach (string name in names)
            {
                Console.WriteLine("Data bank: " + name);
            }

            // A first argument without '=' is taken as a project database path; otherwise the
            // options start at args[0] and the first listed bank is opened, which throws if the
            // module lists no banks.
            bool bProject = args.Length > 0 && args[0].IndexOf('=') < 0;
            IDataBank bank = module.GetDataBank(bProject ? args[0] : names[0]);
            List<int> filterIDs = new List<int>();
            List<object> filterValues = new List<object>();
            string strMoveTo = null;
            foreach (string arg in args)
            {
                if (arg.StartsWith("select="))
                {
                    // "select=", "filter=" and "moveto=" are each 7 characters, so Substring(7)
                    // leaves just the value. A non-numeric ID makes int.Parse throw.
                    bank.SelectProperties(Array.ConvertAll(arg.Substring(7).Split(','), int.Parse));
                }
                else if (arg.StartsWith("filter="))
                {
                    // The split stops at the first ':', so a value may itself hold colons:
                    // "427:R:1" gives ID 427 and value "R:1". A filter with no ':' throws when
                    // pair[1] is read.
                    string[] pair = arg.Substring(7).Split(new[] { ':' }, 2);
                    filterIDs.Add(int.Parse(pair[0]));
                    filterValues.Add(ParseValue(pair[1]));
                }
                else if (arg.StartsWith("moveto="))
                {
                    strMoveTo = arg.Substring(7);
                }
            }
            // All filter= arguments go into one SetFilter call, and the bank keeps equipment
            // matching any of them. Without filters, SetFilter is not called at all.
            if (filterIDs.Count > 0)
            {
                bank.SetFilter(filterIDs.ToArray(), filterValues.ToArray());
            }

            // moveto= wins over listing, and then at most one component is printed.
            if (strMoveTo != null)
            {
                string[] pair = strMoveTo.Split(new[] { ':' }, 2);
                IComponent component = bank.MoveTo(int.Parse(pair[0]), ParseValue(pair[1]));
                if (component == null)
                {
                    Console.WriteLine("No component found.");
                }
                else
                {
                    Print(component);
                }
            }
            else
            {
                IComponent[] components = bank.GetComponents();
                // The bank gives null rather than throwing when the database cannot be read.
                if (components == null)
                {
                    Console.WriteLine("No components.");
                }
                else
                {
                    foreach (IComponent component in components)
                    {
                        Print(component);
                    }
                }
            }
            module.UnInitialize();
        }

        /// <summary>
        /// An int where the text parses as one, else a double, else the text.
        /// </summary>
        static object ParseValue(string strValue)
        {
            int nValue;
            double dValue;
            // Int is tried first, so "4000" stays an int while "6.5" or "3000000000" becomes a
            // double. The invariant culture keeps "6.5" readable under any locale.
            if (int.TryParse(strValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out nValue))
            {
                return nValue;
            }
            if (double.TryParse(strValue, NumberStyles.Float, CultureInfo.InvariantCulture, out dValue))
            {
                return dValue;
            }
            return strValue;
        }

        static void Print(IComponent component)
        {
            Console.WriteLine("Component");
            IProperty[] properties = component.GetProperties();
            // Sorting by ID gives the same output order whatever order the bank returns.
            Array.Sort(properties, (a, b) => a.PropertyID.CompareTo(b.PropertyID));
            foreach (IProperty property in properties)
            {
                object objValue = property.PropertyValue;
                // int[] values, such as pool members, are joined as "1,3", because
                // Convert.ToString would print the array's type name. A null value prints as an
                // empty string.
                string strValue = objValue is int[] ? string.Join(",", (int[])objValue) : Convert.ToString(objValue, CultureInfo.InvariantCulture);
                // TrimEnd drops the trailing space left when there is no unit.
                Console.WriteLine(("  " + property.PropertyID + " = " + strValue + " " + property.PropertyUOM).TrimEnd());
            }
        }
    }
}
