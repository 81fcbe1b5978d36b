/*
 * Declares a ParameterValue subtype whose constructor takes value and caption strings.
 */
namespace MeltaLor
{
    public class SynapseParaValue : ParameterValue
    {

        public SynapseParaValue(string Value, string Caption)
        {
            
        }
    }
}
