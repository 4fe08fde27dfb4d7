using System.Collections.Generic;
using System.Globalization;

namespace jalvolio.Cec.PostProcessorST
{
  /// <summary>
  /// Effect row. Its variables are renumbered the same way as in PoCause, but here XooM comes from
  /// the caller.
  /// </summary>
  internal class PoEffect
  {
    /// <summary>Initializes a new instance of the <see cref="PoEffect" /> class.</summary>
    public PoEffect(
      string crc,
      string id,
      int vieworder,
      string name,
      string desc,
      string timing,
      string timeFunction,
      string xoom,
      bool ischanged,
      bool isverified,
      List<PoVariable> varlist)
    {
      CRC = crc;
      Id = id;
      Vieworder = vieworder;
      Name = name;
      Description = desc;
      Timing = timing;
      TimeFunction = timeFunction;
      XooM = xoom;
      IsChanged = ischanged;
      IsVerified = isverified;
      // Numbering uses Id as passed in, so setting Id later does not renumber the variables.
      var startVarId = "t" + Id;
      // A null varlist leaves Varlist null, and TagCount throws until Varlist is set.
      if (varlist == null)
        return;
      var count = 1;
      Varlist = new List<PoVariable>();
      foreach (var source in varlist)
      {
        // This overwrites Id on the caller's variables as well as in the copies. With Id "E1" the
        // third variable becomes "tE103".
        source.Id = startVarId + count.ToString("D2", new CultureInfo("de-DE"));
        // Copies lose isEffectVar because the copy constructor never passes it on.
        Varlist.Add(new PoVariable(source));
        ++count;
      }
    }

    /// <summary>Gets or sets the CRC.</summary>
    /// <value>The CRC.</value>
    public string CRC { get; set; }

    /// <summary>Gets or sets the id.</summary>
    /// <value>The id.</value>
    public string Id { get; set; }

    /// <summary>Gets or sets the vieworder.</summary>
    /// <value>The vieworder.</value>
    public int Vieworder { get; set; }

    /// <summary>Gets or sets the name.</summary>
    /// <value>The name.</value>
    public string Name { get; set; }

    /// <summary>Gets or sets the description.</summary>
    /// <value>The description.</value>
    public string Description { get; set; }

    /// <summary>Gets or sets the timing.</summary>
    /// <value>The timing.</value>
    public string Timing { get; set; }

    /// <summary>Gets or sets the time function.</summary>
    /// <value>The time function.</value>
    public string TimeFunction { get; set; }

    /// <summary>Gets or sets the xoo m.</summary>
    /// <value>The xoo m.</value>
    public string XooM { get; set; }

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

    /// <summary>Gets or sets the varlist.</summary>
    /// <value>The varlist.</value>
    public List<PoVariable> Varlist { get; set; }

    /// <summary>Gets the tag count.</summary>
    /// <value>The tag count.</value>
    public int TagCount
    {
      get
      {
        var count = 0;
        // Disabled variables are skipped, and assigning TagCount has no effect.
        foreach (var variable in Varlist)
        {
          if (variable.Enabled)
            ++count;
        }
        return count;
      }
      private set
      {
      }
    }
  }
}
