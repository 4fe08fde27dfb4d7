/*
 * Holds a CSV row's column values plus its joined line text.
 */
using System.Collections.Generic;

namespace DataStoreLib
{
    public class CsvRow : List<string>
    {
        public string LineText { get; set; }
    }
}
