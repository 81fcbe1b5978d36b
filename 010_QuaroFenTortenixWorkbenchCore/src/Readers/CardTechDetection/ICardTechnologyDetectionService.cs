using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using System;
using System.Collections.Generic;
using System.Threading;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.CardTechDetection
{
    /// <summary>
    /// Detects technologies on the card in the reader named by modelSerialNumber. The call is
    /// synchronous; progress reports integer percentage steps and the token stops detection early.
    /// The result is a list because one card may report several technologies.
    /// </summary>
    public interface ICardTechnologyDetectionService
    {
        /// <summary>
        /// This method detects the supported card technologies, mode, protocol and NDEF presence of the card currently in the reader.
        /// </summary>
        /// <param name="progress">A progress implementation could be provided for getting steps triggered from the function.</param>
        /// <param name="cancellationToken">A cancellation token to stop the detection.</param>
        /// <returns>Returns a list of SmartCardTechnologyDetails containing details about the detected technologies.</returns>
        IList<SmartCardTechnologyDetails> DetectCardTechnology(string modelSerialNumber, IProgress<Utilities.PercentageProgress<int>> progress, CancellationToken cancellationToken);
    }
}
