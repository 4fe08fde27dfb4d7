/*
 * Pairs a timestamp with a value that can be read typed through IData<TData> or boxed through
 * IData, so samples of different types can share one List<IData>. IVariable is a named variable
 * that decodes raw bytes into such samples and can be copied without them.
 */
using System;
using System.Windows.Media;

namespace DataAnalyserLib
{
    public struct Data<TData> : IData<TData>
    {
        public Data(DateTime time, TData data)
        {
            _TimeStamp = time;
            _Value = data;
        }
        public DateTime TimeStamp
        {
            get { return _TimeStamp; }
        }
        public TData Value
        {
            get { return _Value; }
        }
        /// <summary>
        /// Boxes the typed value for non-generic callers, so a list of IData can be read without
        /// knowing each sample's type.
        /// </summary>
        object IData.Value
        {
            get { return Value; }
        }

        private DateTime _TimeStamp;
        private TData _Value;        
    }

    public interface IData
    {
        DateTime TimeStamp { get; }
        object Value { get; }
    }

    public interface IData<TData> : IData
    {
        TData Value { get; }
    }

    /// <summary>
    /// Equality is defined by the implementation; Variable compares instance path, name and data
    /// type.
    /// </summary>
    public interface IVariable : IEquatable<IVariable>
    {
        string InstancePath
        {
            get; set;
        }

        string Name
        {
            get;
        }

        ushort Size
        {
            get;
        }

        Type DataType
        {
            get;
        }

        System.Collections.Generic.List<IData> Values
        {
            get;
        }

        SolidColorBrush Color
        {
            get; set;
        }

        void SetTimeValue(DateTime Time, byte[] dataArray);
        IVariable DeepCopy();
    }
}
