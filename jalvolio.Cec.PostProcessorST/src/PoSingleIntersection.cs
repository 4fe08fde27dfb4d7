namespace jalvolio.Cec.PostProcessorST
{
  /// <summary>
  /// One cell linking an effect to a cause, with its value, description and flags.
  /// </summary>
  internal class PoSingleIntersection
  {
    /// <summary>Initializes a new instance of the <see cref="PoSingleIntersection" /> class.</summary>
    public PoSingleIntersection(
      string crc,
      string id,
      string ideffect,
      string effectnameref,
      string idcause,
      string causenameref,
      string isValue,
      string description,
      int vieworder,
      bool ischanged,
      bool isverified)
    {
      CRC = crc;
      Id = id;
      // The constructor turns a null cause id or cause name into an empty string. The effect id,
      // effect name, value and description are stored as given, null included.
      if (idcause == null)
        IdCause = string.Empty;
      else
        IdCause = idcause;
      if (causenameref == null)
        CauseNameRef = string.Empty;
      else
        CauseNameRef = causenameref;
      IdEffect = ideffect;
      EffectNameRef = effectnameref;
      IntersectionValue = isValue;
      Description = description;
      ViewOrder = vieworder;
      IsChanged = ischanged;
      IsVerified = isverified;
    }

    /// <summary>Gets or sets the CRC.</summary>
    /// <value>The CRC.</value>
    public string CRC { get; set; }

    /// <summary>Gets or sets the id.</summary>
    /// <value>The id.</value>
    public string Id { get; set; }

    /// <summary>Gets or sets the id cause.</summary>
    /// <value>The id cause.</value>
    public string IdCause { get; set; }

    /// <summary>Gets or sets the cause name ref.</summary>
    /// <value>The cause name ref.</value>
    public string CauseNameRef { get; set; }

    /// <summary>Gets or sets the id effect.</summary>
    /// <value>The id effect.</value>
    public string IdEffect { get; set; }

    /// <summary>Gets or sets the effect name ref.</summary>
    /// <value>The effect name ref.</value>
    public string EffectNameRef { get; set; }

    /// <summary>Gets or sets the is value.</summary>
    /// <value>The is value.</value>
    public string IntersectionValue { get; set; }

    /// <summary>Gets or sets the description.</summary>
    /// <value>The description.</value>
    public string Description { get; set; }

    /// <summary>Gets or sets the view order.</summary>
    /// <value>The view order.</value>
    public int ViewOrder { get; set; }

    /// <summary>Gets or sets a value indicating whether this instance is changed.</summary>
    /// <value>
    /// 	<see langword="true" /> if this instance is changed; otherwise,
    /// 	<see langword="false" />.
    /// </value>
    public bool IsChanged { get; set; }

    /// <summary>Gets or sets a value indicating whether this instance is verified.</summary>
    /// <value>
    /// 	<see langword="true" /> if this instance is verified; otherwise,
    /// 	<see langword="false" />.
    /// </value>
    public bool IsVerified { get; set; }
  }
}
