namespace jalvolio.Cec.PostProcessorST
{
  /// <summary>
  /// Tag attached to a cause or effect. PoCause and PoEffect each keep copies made with the copy
  /// constructor, not the instances they were given.
  /// </summary>
  internal class PoVariable
  {
    /// <summary>Initializes a new instance of the <see cref="PoVariable" /> class.</summary>
    public PoVariable(
      bool enabled,
      string id,
      string varName,
      string mapId,
      string pid,
      string vartype,
      string actCond,
      string limit,
      string hysterese,
      string datatype,
      string varValue,
      bool forced,
      bool bypassed)
    {
      // Every value is stored as given without checks, so any string may be null.
      Enabled = enabled;
      Id = id;
      VariableName = varName;
      MappingId = mapId;
      PID = pid;
      VarType = vartype;
      ActCondition = actCond;
      Limit = limit;
      Hysterese = hysterese;
      Datatype = datatype;
      VarValue = varValue;
      Forced = forced;
      Bypassed = bypassed;
      // Both constructors leave isEffectVar false, and it changes only when set afterwards.
      isEffectVar = false;
    }

    /// <summary>
    /// Copies every field except isEffectVar. A copy of an effect variable therefore reads false
    /// until it is set again. A null argument throws NullReferenceException when its members are
    /// read.
    /// </summary>
    public PoVariable(PoVariable myVar)
      : this(
        myVar.Enabled,
        myVar.Id,
        myVar.VariableName,
        myVar.MappingId,
        myVar.PID,
        myVar.VarType,
        myVar.ActCondition,
        myVar.Limit,
        myVar.Hysterese,
        myVar.Datatype,
        myVar.VarValue,
        myVar.Forced,
        myVar.Bypassed)
    {
    }

    /// <summary>Gets or sets a value indicating whether this PO tag is enabled.</summary>
    /// <value><c>true</c> if enabled; otherwise, <c>false</c>.</value>
    public bool Enabled { get; set; }

    /// <summary>Gets or sets the id.</summary>
    /// <value>The id.</value>
    public string Id { get; set; }

    /// <summary>Gets or sets the name of the variable.</summary>
    /// <value>The name of the variable.</value>
    public string VariableName { get; set; }

    /// <summary>Gets or sets the mapping id.</summary>
    /// <value>The mapping id.</value>
    public string MappingId { get; set; }

    /// <summary>Gets or sets the P id.</summary>
    /// <value>The P id.</value>
    public string PID { get; set; }

    /// <summary>Gets or sets the type of the var.</summary>
    /// <value>The type of the var.</value>
    public string VarType { get; set; }

    /// <summary>Gets or sets the act condition.</summary>
    /// <value>The act condition.</value>
    public string ActCondition { get; set; }

    /// <summary>Gets or sets the limit.</summary>
    /// <value>The limit.</value>
    public string Limit { get; set; }

    /// <summary>Gets or sets the hysterese.</summary>
    /// <value>The hysterese.</value>
    public string Hysterese { get; set; }

    /// <summary>Gets or sets the datatype.</summary>
    /// <value>The datatype.</value>
    public string Datatype { get; set; }

    /// <summary>Gets or sets the var value.</summary>
    /// <value>The var value.</value>
    public string VarValue { get; set; }

    /// <summary>Gets or sets a value indicating whether this instance is forced.</summary>
    /// <value>
    /// 	<see langword="true" /> if this PO dependency tag is forced; otherwise,
    /// 	<see langword="false" />.
    /// </value>
    public bool Forced { get; set; }

    /// <summary>Gets or sets a value indicating whether this instance is bypassed.</summary>
    /// <value>
    /// 	<see langword="true" /> if this PO dependency tag is bypassed; otherwise,
    /// 	<see langword="false" />.
    /// </value>
    public bool Bypassed { get; set; }

    /// <summary>Gets or sets
    /// a value indicating whether this PO tag is effect variable.</summary>
    /// <value>
    /// 	<see langword="true" /> if this instance is effect var; otherwise,
    /// 	<see langword="false" />.
    /// </value>
    public bool isEffectVar { get; set; }
  }
}
