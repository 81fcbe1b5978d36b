/*
 * Pairs a result value with the I/O code for it.
 */
using MeltaLor;

namespace NGSFDManager
{
    public class ExtractFWStatus<T>
    {
        public T Data;
        public GlobalEnumerations.IOReturnCodes Status;
    }
}
