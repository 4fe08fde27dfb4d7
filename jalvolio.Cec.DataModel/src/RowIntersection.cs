using System;
using System.Collections.Generic;

using jalvolio.Cec.CeContracts;

namespace jalvolio.Cec.DataModel
{
  /// <summary>
  /// RowIntersection implements: IRowIntersection
  /// </summary>
  public class RowIntersection : IRowIntersection, ICloneable
  {

 
      #region Constructors

      /// <summary>
      /// Initializes a new instance of the <see cref="RowIntersection"/> class.
      /// </summary>
      /// <param name="crc">The crc.</param>
      /// <param name="id">The id.</param>
      /// <param name="idcause">The idcause.</param>
      /// <param name="causenameref">The causenameref.</param>
      /// <param name="vieworder">The vieworder.</param>
      /// <param name="intersectionlist">The intersectionlist.</param>
      public RowIntersection(string crc, string id, string idcause, string causenameref, int vieworder,
        List<ISingleIntersection> intersectionlist)
      {
          CRC = crc;
          Id = id;
          IdCause = idcause;
          CauseNameRef = causenameref;
          Vieworder = vieworder;

          // A null list becomes an empty list, so CurrentIntersectionList is never null after
          // construction.
          if (intersectionlist == null)
          {
              CurrentIntersectionList = new List<ISingleIntersection>();
          }
          else
          {
              // A new list is built, but the intersection objects themselves are shared with the
              // caller's list.
              CurrentIntersectionList = new List<ISingleIntersection>();
              // Items are cast to SingleIntersection, so any other ISingleIntersection
              // implementation throws InvalidCastException.
              foreach (SingleIntersection singleintersection in intersectionlist)
              {
                  CurrentIntersectionList.Add(singleintersection);
              }
          }

      }

      /// <summary>
      /// Initializes a new instance of the <see cref="RowIntersection"/> class.
      /// </summary>
      /// <param name="intersection">The intersection.</param>
      public RowIntersection(RowIntersection intersection)
          :
          this(intersection.CRC, intersection.Id, intersection.IdCause, intersection.CauseNameRef, intersection.Vieworder, intersection.CurrentIntersectionList)
      {
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="RowIntersection"/> class.
      /// </summary>
      public RowIntersection()
          :
              this(string.Empty, string.Empty, string.Empty, string.Empty, 0, null)
      {
      }

      #endregion

      #region Public Properties
      /// <summary>
      /// Gets or sets the CRC.
      /// </summary>
      public string CRC { get; set; }

      /// <summary>
      /// Gets or sets the id.
      /// </summary>
      public string Id { get; set; }

      /// <summary>
      /// Gets or sets the id cause.
      /// </summary>
      public string IdCause { get; set; }

      /// <summary>
      /// Gets or sets the name of the cause ref.
      /// </summary>
      public string CauseNameRef { get; set; }

      /// <summary>
      /// Gets or sets the vieworder.
      /// </summary>
      public int Vieworder { get; set; }

      /// <summary>
      /// Gets or sets the current intersection list.
      /// </summary>
      public List<ISingleIntersection> CurrentIntersectionList { get; set; }

      #endregion

      #region Public Methods

      /// <summary>
      /// Clones this instance.
      /// </summary>
      /// <returns></returns>
      public Object Clone()
      {
          // CRC is not copied, so the clone keeps the empty CRC set by the parameterless
          // constructor.
          RowIntersection clonedRowIntersection = new RowIntersection();

          clonedRowIntersection.CauseNameRef = CauseNameRef;
          clonedRowIntersection.Id = Id;
          clonedRowIntersection.IdCause = IdCause;
          clonedRowIntersection.Vieworder = Vieworder;

          clonedRowIntersection.CurrentIntersectionList = new List<ISingleIntersection>();
          foreach (SingleIntersection singleIntersection in CurrentIntersectionList)
          {
              // Each intersection is copied through its copy constructor, so the clone shares no
              // intersection objects with the original.
              clonedRowIntersection.CurrentIntersectionList.Add(new SingleIntersection(singleIntersection));
          }
          return clonedRowIntersection;
      }

      /// <summary>
      /// Gets the empty.
      /// </summary>
      /// <returns></returns>
      public Object GetEmpty()
      {
          // Same header as Clone, also without CRC, but each cell is replaced by its empty
          // counterpart.
          RowIntersection clonedRowIntersection = new RowIntersection();

          clonedRowIntersection.CauseNameRef = CauseNameRef;
          clonedRowIntersection.Id = Id;
          clonedRowIntersection.IdCause = IdCause;
          clonedRowIntersection.Vieworder = Vieworder;

          clonedRowIntersection.CurrentIntersectionList = new List<ISingleIntersection>();
          foreach (SingleIntersection si in CurrentIntersectionList)
          {
              // typische Anwendungsfall des Strategys Prototype:
              // hs is immer vom Typ "ISingleIntersection" weil weiche "si"
              // hat den typ "SingleIntersection", aber die Methode
              // "GetEmpty" ist nicht bekannt, wurde erst in 
              // "SingleIntersection" definiert, daher nun das casting...

              ISingleIntersection hs = si.GetEmpty() as SingleIntersection;

              // If GetEmpty returns something other than a SingleIntersection, the cast yields
              // null and a null entry is added.
              clonedRowIntersection.CurrentIntersectionList.Add(hs);
          }

          return clonedRowIntersection;
      }
 

      #endregion


  }
}
