using jalvolio.Cec.CeContracts;

namespace jalvolio.Cec.PostProcessorST
{
  /// <summary>
  /// Class holding the error exported by compiler
  /// </summary>
  public class PostProcessorError : IPostProcessorError
  {
    /// <summary>
    /// Constructor of a post processors error
    /// </summary>
    public PostProcessorError(PostProcErrorLevel postProcError, string message)
    {
      // Level and message are stored without checks, so Message may be null.
      PostProcError = postProcError;
      Message = message;
    }

    #region IPostProcessorError Members

    /// <summary>
    /// Gets or set the type of the error
    /// </summary>
    public PostProcErrorLevel PostProcError { get; set; }
    /// <summary>
    /// Gets or sets the message of the error
    /// </summary>
    public string Message { get; set; }
    #endregion
  }

}
