/*
 * Holds one capability from a scanner definition: its ID, its title and an ArrayList of Attribute
 * objects. The internal Add appends attributes in the order it is called, and Attributes hands out
 * that same list.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Attribute = MeltaLor.Attribute;

namespace MeltaLor
{
    public class Capability
    {
        private string idcap;
        private string titlecap;

        public string ID
        {
            get { return idcap; }
            set { idcap = value; }
        }

        public string Title
        {
            get { return titlecap; }
            set { titlecap = value; }
        }

        public ArrayList Attributes
        {
            get { return attributes; }
        }
                
        private ArrayList attributes = new ArrayList();

        internal Capability()
        {
        }

        internal void Add(Attribute attribute)
        {
            attributes.Add(attribute);
        }

    }
}
