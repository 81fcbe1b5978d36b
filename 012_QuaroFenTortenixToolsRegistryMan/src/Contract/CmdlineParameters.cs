/*
 * Shared base for the verb option classes: holds the hidden redirect pipe name and turns the
 * options back into command-line text.
 */
using CommandLine;

namespace QuaroFen.Tortenix.Tools.RegistryManipulator.Contract
{
    public abstract class CmdlineParameters
    {
        [Option(shortName: 'r', longName: "redirect", Hidden = true)]
        public string OutputPipe { get; set; }

        public bool IsOutputRedirected => !string.IsNullOrWhiteSpace(OutputPipe);

        public virtual string GetFormatedArgs()
        {
            // ShowHidden keeps the hidden --redirect option in the output.
            return Parser.Default.FormatCommandLine(this, x => x.ShowHidden = true);
        }
    }
}
