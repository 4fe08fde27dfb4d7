using System.Collections.Generic;

namespace jalvolio.Cec.PostProcessorST
{
  /// <summary>
  /// Holds one cause row's intersections under its own list instance.
  /// </summary>
  internal class PoRowIntersection
  {
    /// <summary>Initializes a new instance of the <see cref="PoRowIntersection" /> class.</summary>
    public PoRowIntersection(
      string crc,
      string id,
      string idcause,
      string causenameref,
      int vieworder,
      List<PoSingleIntersection> intersectionlist)
    {
      CRC = crc;
      Id = id;
      IdCause = idcause;
      CauseNameRef = causenameref;
      Vieworder = vieworder;
      // CurrentIntersectionList is never null after construction, because a null argument becomes
      // an empty list.
      if (intersectionlist == null)
      {
        CurrentIntersectionList = new List<PoSingleIntersection>();
      }
      else
      {
        // The new list holds the same element objects. Adding to or removing from the caller's
        // list later does not touch this row, but changes made to an element are seen by both.
        CurrentIntersectionList = new List<PoSingleIntersection>();
        foreach (var poSingleIntersection in intersectionlist)
        {
          CurrentIntersectionList.Add(poSingleIntersection);
        }
      }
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

    /// <summary>Gets or sets the vieworder.</summary>
    /// <value>The vieworder.</value>
    public int Vieworder { get; set; }

    /// <summary>Gets or sets the current intersection list.</summary>
    /// <value>The current intersection list.</value>
    public List<PoSingleIntersection> CurrentIntersectionList { get; set; }
  }
}
