/*
 * Holds one attribute read from a scanner definition file: its ID, value and data type, kept as
 * raw strings. The internal constructor limits creation to this assembly.
 */
using System;
using System.Windows.Forms;


namespace MeltaLor
{
    public class Attribute
    {

        private string id;
        private string valuethis;
        private string datatype;

        public string ID
        {
            get { return id; }
            set { id = value; }
        }

        public string Value
        {
            get { return valuethis; }
            set { valuethis = value; }
        }

        public string DataType
        {
            get { return datatype; }
            set { datatype = value; }
        }

        internal Attribute()
        {
        }
    }
}
