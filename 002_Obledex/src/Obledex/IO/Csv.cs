/*
 * Writes and reads delimiter-separated text files, either as numbered rows of string fields or as
 * X/Y point pairs, and splits single lines into fields for getfield. All methods use one delimiter
 * list: writers join with its first character, while readers and getline split on any of its
 * characters. Quotes get no special treatment, so a delimiter inside quotes still splits the
 * field.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Windows;

namespace Obledex.IO
{
    public class Csv
    {
        private List<char> Delimiters
        {
            get { return delimiters; }
            set
            {
                if (value != delimiters)
                {
                    delimiters = value;
                }
            }

        }
        private List<char> delimiters = new List<char>();

        /// <summary>
        /// The default instance uses only ',' as its delimiter.
        /// </summary>
        public Csv()
        {
            this.delimiters.Add(',');
        }

        /// <summary>
        /// The list is kept as given; writers use its first character.
        /// </summary>
        public Csv(List<char> delimiters)
        {
            this.delimiters = delimiters;
        }

        /// <summary>
        /// Writes each row as its fields joined by the first delimiter, ending with "\n", using
        /// Encoding.Default. Dictionary keys are not written, and rows follow the dictionary's
        /// enumeration order. Row ["a","b"] gives "a,b\n", and an empty row gives an empty line.
        /// </summary>
        public void Writer(IDictionary<int, IList<string>> table, string filename)
        {
            StringBuilder strBuilder = new StringBuilder();
            using (StreamWriter fileWriter = new StreamWriter(filename, false, Encoding.Default))
            {
                foreach (KeyValuePair<int, IList<string>> item in table)
                {
                    foreach (string str in item.Value)
                    {
                        strBuilder.Append(str.ToString() + delimiters[0].ToString()); //value + delimiter
                    }
                    if (item.Value.Count > 0)
                    {
                        strBuilder = strBuilder.Remove(strBuilder.Length - 1, 1); //Exclude end item's comma.
                    }
                    strBuilder.Append("\n"); //Add end line
                }

                fileWriter.Write(strBuilder);
            }
        }

        /// <summary>
        /// Writes "X,Y\n" for each point with the invariant culture, so 1.5 stays "1.5" under any
        /// locale.
        /// </summary>
        public void Writer(IEnumerable<Point> table, string filename) //Output Point data
        {
            StringBuilder strBuilder = new StringBuilder();
            using (StreamWriter fileWriter = new StreamWriter(filename, false, Encoding.Default))
            {
                foreach (Point point in table)
                {
                    strBuilder.Append(point.X.ToString(CultureInfo.InvariantCulture) + delimiters[0].ToString() + point.Y.ToString(CultureInfo.InvariantCulture) + "\n"); //Add end line
                }

                fileWriter.Write(strBuilder);
            }
        }

        /// <summary>
        /// Clears table and then adds one entry per line, keyed 0, 1, 2, … in file order; an empty
        /// line becomes a row with one empty field.
        /// </summary>
        public void Read(string filename, IDictionary<int, IList<string>> table)
        {
            if (table == null)
            {
                table = new Dictionary<int, IList<string>>();
            }
            table.Clear();

            int row = 0;
            using (StreamReader fileReader = new StreamReader(filename, Encoding.Default))
            {
                while (true)
                {
                    string line = fileReader.ReadLine();
                    if (line == null)
                    {
                        break;
                    }
                    String[] items = line.Split(delimiters.ToArray());
                    List<string> buff = new List<string>(items.ToList()); // Array to List<T>
                    table.Add(row, buff);
                    ++row;
                }
            }
        }

        /// <summary>
        /// Reads the first two fields of each line as X and Y in the invariant culture and ignores
        /// further fields. This reader opens the file with StreamReader's default encoding, not
        /// Encoding.Default.
        /// </summary>
        public void Read(string filename, IList<Point> table)
        {
            if (table == null)
            {
                table = new List<Point>();
            }
            table.Clear();

            using (StreamReader fileReader = new StreamReader(filename))
            {
                while (true)
                {
                    string line = fileReader.ReadLine();
                    if (line == null)
                    {
                        break;
                    }
                    String[] items = line.Split(delimiters.ToArray());
                    table.Add(new Point(Convert.ToDouble(items[0], CultureInfo.InvariantCulture), Convert.ToDouble(items[1], CultureInfo.InvariantCulture)));
                }
            }
        }

        /// <summary>
        /// Fields of the last line passed to getline; the array is empty until then, so getfield
        /// returns "".
        /// </summary>
        private string[] fields = new string[0];

        /// <summary>
        /// Splits one line into the fields that getfield returns.
        /// </summary>
        public void getline(string line)
        {
            this.fields = line.Split(delimiters.ToArray());
        }

        /// <summary>
        /// Field n (from 0) of the last line, trimmed; "" when the line has fewer fields.
        /// </summary>
        public string getfield(int n)
        {
            return n < this.fields.Length ? this.fields[n].Trim() : "";
        }
    }
}
