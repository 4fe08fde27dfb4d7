/*
 * Post-processing contract: Initialize takes four input streams, Execute writes to an output
 * stream, Check returns a list of errors, and MessageForFramework raises messages as events.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace jalvolio.Cec.CeContracts
{
    public interface ICePostProcessor
    {
        bool Initialize(Stream cecData, Stream varList, Stream configList, Stream dictionary);
        bool IsCEChartVerified { get; }
        bool Execute(Stream outputData);
        List<IPostProcessorError> Check();
        event EventHandler<CePostProcMessageEventArgs> MessageForFramework;
    }
}
