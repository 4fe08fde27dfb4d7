using System.Collections.Generic;
using System.Globalization;

namespace jalvolio.Cec.PostProcessorST
{
  /// <summary>
  /// Cause row. It keeps its own renumbered copies of the variables passed in, and counts the
  /// enabled ones.
  /// </summary>
  internal class PoCause
  {
    public PoCause(
      string crc,
      string id,
      int vieworder,
      string name,
      string desc,
      string function,
      string timing,
      string timeFunction,
      string synchrofunctiontime,
      string synchrotimefunctiontime,
      bool ischanged,
      bool isverified,
      List<PoVariable> varlist)
    {
      // A cause always starts with an empty XooM, while PoEffect takes XooM from a parameter.
      XooM = string.Empty;
      CRC = crc;
      Id = id;
      Vieworder = vieworder;
      Name = name;
      Description = desc;
      Function = function;
      Timing = timing;
      TimeFunction = timeFunction;
      IsChanged = ischanged;
      IsVerified = isverified;
      SynchroFunctionTime = synchrofunctiontime;
      SynchroTimeFunctionTime = synchrotimefunctiontime;
      var startVarId = "t" + Id;
      // With a null varlist, Varlist stays null and TagCount then throws on its foreach.
      if (varlist == null)
        return;
      var count = 1;
      Varlist = new List<PoVariable>();
      foreach (var source in varlist)
      {
        // This also renames the caller's object before it is copied. With Id "5" the ids are
        // "t501", "t502", the tenth "t510", and the hundredth "t5100".
        source.Id = startVarId + count.ToString("D2", new CultureInfo("de-DE"));
        // The copy constructor does not carry isEffectVar, so every copy reads false.
        Varlist.Add(new PoVariable(source));
        ++count;
      }
    }

    public string CRC { get; set; }

    public string XooM { get; set; }

    public string Id { get; set; }

    public int Vieworder { get; set; }

    public string Name { get; set; }

    public string Description { get; set; }

    public string Function { get; set; }

    public string Timing { get; set; }

    public string TimeFunction { get; set; }

    public bool IsChanged { get; set; }

    public bool IsVerified { get; set; }

    public string SynchroFunctionTime { get; set; }

    public string SynchroTimeFunctionTime { get; set; }

    public List<PoVariable> Varlist { get; set; }

    public int TagCount
    {
      get
      {
        var count = 0;
        // Only Enabled entries are counted. The private setter does nothing, so the value is
        // always derived.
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
