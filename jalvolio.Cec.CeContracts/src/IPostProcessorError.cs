/*
 * One post-processor finding: message text plus a PostProcErrorLevel severity.
 */
namespace jalvolio.Cec.CeContracts
{
    public interface IPostProcessorError
    {
        string Message { get; set; }
        PostProcErrorLevel PostProcError { get; set; }
    }
}
