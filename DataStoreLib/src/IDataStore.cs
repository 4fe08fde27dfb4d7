/*
 * Declares opening a CSV output, writing header and data rows, then closing it.
 */
using System.Collections.Generic;
using DataAnalyserLib;

namespace DataStoreLib
{
    public interface IDataStore
    {
        bool SaveFile();
        void SaveHeader(CsvRow row);
        void SaveData(List<IVariable> DataList);
        void StopSave();
    }
}
