/*
 * Declares a Parameter subclass with only an empty constructor, adding no behavior.
 */
using NGVendor;
using System.Runtime.Versioning;

namespace MeltaLor
{
    public class SynapseProtocolParameter : Parameter
    {

        public SynapseProtocolParameter() 
        {

        }

    }
}
