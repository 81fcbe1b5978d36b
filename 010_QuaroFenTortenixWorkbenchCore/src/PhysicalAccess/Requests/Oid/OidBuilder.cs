/*
 * Root of the OID builder chain: the constructor joins the fixed root with the framework segment,
 * and each Add method hands that string to a branch builder that appends its own segment. For
 * example, adding keyboard wedge, then general, then tech order builds
 * 1.3.6.1.4.1.29240.2.3.1.4.1.11.0.
 */
namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Oid
{
    internal class OidBuilder : BaseOidBuilder
    {
        private const string RootOid = "1.3.6.1.4.1.29240.2";
        private const string Ok5127FrameworkOid = "3.1";
        private const string ReaderInformation = "1";
        private const string ReaderConfiguration = "2";
        private const string ReaderStatus = "3";
        private const string KeyboardWedge = "4";

        public OidBuilder() : base(RootOid, Ok5127FrameworkOid)
        {
        }

        public ReaderInformationBranch AddReaderInformationBranch()
        {
            return new ReaderInformationBranch(Build(), ReaderInformation);
        }

        public ReaderConfigurationBranch AddReaderConfigurationBranch()
        {
            return new ReaderConfigurationBranch(Build(), ReaderConfiguration);
        }

        public KeyboardWedgeBranch AddKeyboardWedgeBranch()
        {
            return new KeyboardWedgeBranch(Build(), KeyboardWedge);
        }
    }
}
