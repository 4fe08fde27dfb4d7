/*
 * Turns raw byte buffers into timestamped, typed samples for named variables. Variable holds the
 * identity (instance path, name taken from it, byte size, data type) and the sample list. Each
 * subclass fixes the CLR type in its constructor and overrides SetTimeValue to decode one buffer
 * with BitConverter and append a Data<T> to Values. A buffer whose length differs from Size is
 * dropped. DeepCopy gives a variable with the same identity and an empty sample list, and equality
 * compares path, name and data type.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Linq;

namespace DataAnalyserLib
{
    
    /// <summary>
    /// Base variable: it sets no DataType itself and its SetTimeValue records nothing, so samples
    /// are only stored by a subclass that overrides it.
    /// </summary>
    public class Variable : IVariable
    {
        public Variable(string instPath, ushort size, ushort type)
        {
            _InstancePath = instPath;
            _Size = size;
            _TypeOfVariable = type;

            _Values = new List<IData>();

            // Runs after _InstancePath is set, because the name is derived from it.
            NameExtract();  // Extract name fron the instance path
        }
         
        public string InstancePath
        {
            get { return _InstancePath; }
            set { _InstancePath = value; }
        }

        public string Name
        {
            get { return _Name; }
        }

        public ushort Size
        {
            get { return _Size; }
        }

        public ushort TypeOfVariable
        {
            get { return _TypeOfVariable; }
        }

        public Type DataType
        {
            get { return _DataType; }
        }

        public List<IData> Values
        {
            get { return _Values; }
        }

        public SolidColorBrush Color
        {
            get { return _Color; }
            set { _Color = value; }
        }

        /// <summary>
        /// Base version ignores the buffer; each typed subclass decodes and appends.
        /// </summary>
        public virtual void SetTimeValue(DateTime Time, byte[] dataArray)
        {
            
        }

        /// <summary>
        /// MemberwiseClone keeps the runtime subclass and copies every field, including the same
        /// Color brush reference. Only the sample list is replaced, so the copy starts empty and
        /// adding samples to it never affects the source.
        /// </summary>
        public virtual IVariable DeepCopy()
        {
            Variable copy = (Variable)this.MemberwiseClone();
            copy._Values = new List<IData>();

            return copy;
        }

        /// <summary>
        /// Takes the text after the last dot: "Main.Motor.Speed" gives "Speed", and a path without
        /// a dot is used whole. A path ending in a dot, such as "Main.", gives an empty name.
        /// </summary>
        private void NameExtract()
        {
            var x = _InstancePath.Split('.');

            if (x != null && x.Count() > 1)
            {
                _Name = x.Last();
            }
            else
            {
                _Name = _InstancePath;
            }
        }

        /// <summary>
        /// Accepts any IVariable, not only Variable, and matches on instance path, name and data
        /// type; Size, Color and the samples are not compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            IVariable var = obj as IVariable;

            if (var == null)
                return false;

            if ((var.InstancePath == this.InstancePath)
                && (var.Name == this.Name)
                && (var.DataType.Equals(this.DataType)))
            {
                return true;
            }
            return false;
        }

        public bool Equals(IVariable other)
        {
            // Returns false when handed WPF's unset-value marker, which can arrive through data
            // binding; the object cast makes this a reference comparison.
            if ((object)other == DependencyProperty.UnsetValue)
                return false;

            if (other == null)
                return false;

            if ((other.InstancePath == this.InstancePath)
                && (other.Name == this.Name)
                && (other.DataType.Equals(this.DataType)))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Hashes only name and data type, a subset of the fields Equals compares, so variables
        /// that are equal always get equal hashes. Multiplying by the prime 397 inside unchecked
        /// lets overflow wrap instead of throwing.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                return ((Name != null ? Name.GetHashCode() : 0) * 397) ^ (DataType != null ? DataType.GetHashCode() : 0);
            }
        }

        /// <summary>
        /// Set by each subclass constructor; the base constructor leaves it null.
        /// </summary>
        protected Type _DataType;

        /// <summary>
        /// Protected so DeepCopy overrides can give the copy a fresh list.
        /// </summary>
        protected List<IData> _Values;

        
        private string _InstancePath;

        private string _Name;

        private ushort _Size;

        private ushort _TypeOfVariable;

        private SolidColorBrush _Color;

    }

    public class VariableBool : Variable
    {
        public VariableBool(string instancePath, ushort sizeInByte, ushort typeOfVariable) :
            base(instancePath, sizeInByte, typeOfVariable)
        {
            // Single-byte booleans: BitConverter.ToBoolean reads byte 0 as true when it is
            // nonzero, for example {0x01} and {0xFF} both give true.
            _DataType = typeof(Boolean);
        }

        public override void SetTimeValue(DateTime Time, byte[] dataArray)
        {
            // Only a buffer of exactly Size bytes is decoded; any other length is dropped without
            // error, so a wrong Size leaves Values empty.
            if (Size == dataArray.Count())
            {
                bool value = BitConverter.ToBoolean(dataArray, 0);
                IData data = new Data<bool>(Time, value);
                Values.Add(data);
            }
        }

        /// <summary>
        /// Same behaviour as the base DeepCopy, with the result cast to VariableBool.
        /// </summary>
        public override IVariable DeepCopy()
        {
            VariableBool copy = (VariableBool)this.MemberwiseClone();
            copy._Values = new List<IData>();

            return copy;
        }
    }

    public class VariableUInt16 : Variable
    {
        public VariableUInt16(string instancePath, ushort sizeInByte, ushort typeOfVariable) :
            base(instancePath, sizeInByte, typeOfVariable)
        {
            _DataType = typeof(UInt16);
        }

        /// <summary>
        /// Decodes in the machine's byte order, for example on a little-endian machine with Size 2
        /// the buffer {0x34, 0x12} gives 0x1234, which is 4660.
        /// </summary>
        public override void SetTimeValue(DateTime Time, byte[] dataArray)
        {
            if (Size == dataArray.Count())
            {
                UInt16 value = BitConverter.ToUInt16(dataArray, 0);
                IData data = new Data<UInt16>(Time, value);
                Values.Add(data);
            }
        }
    }

    public class VariableUInt32 : Variable
    {
        public VariableUInt32(string instancePath, ushort sizeInByte, ushort typeOfVariable) :
            base(instancePath, sizeInByte, typeOfVariable)
        {
            _DataType = typeof(UInt32);
        }

        public override void SetTimeValue(DateTime Time, byte[] dataArray)
        {
            // Size must be 4 for a buffer to be accepted, since ToUInt32 reads four bytes from
            // offset 0.
            if (Size == dataArray.Count())
            {
                UInt32 value = BitConverter.ToUInt32(dataArray, 0);
                IData data = new Data<UInt32>(Time, value);
                Values.Add(data);
            }
        }
    }

    public class VariableUInt64 : Variable
    {
        public VariableUInt64(string instancePath, ushort sizeInByte, ushort typeOfVariable) :
            base(instancePath, sizeInByte, typeOfVariable)
        {
            _DataType = typeof(UInt64);
        }

        public override void SetTimeValue(DateTime Time, byte[] dataArray)
        {
            // Size must be 8; on a little-endian machine the lowest byte comes first.
            if (Size == dataArray.Count())
            {
                UInt64 value = BitConverter.ToUInt64(dataArray, 0);
                IData data = new Data<UInt64>(Time, value);
                Values.Add(data);
            }
        }
    }

    public class VariableInt16 : Variable
    {
        public VariableInt16(string instancePath, ushort sizeInByte, ushort typeOfVariable) :
            base(instancePath, sizeInByte, typeOfVariable)
        {
            _DataType = typeof(Int16);
        }

        /// <summary>
        /// Two bytes are read as a signed value, for example {0xFF, 0xFF} gives -1 on a
        /// little-endian machine.
        /// </summary>
        public override void SetTimeValue(DateTime Time, byte[] dataArray)
        {
            if (Size == dataArray.Count())
            {
                Int16 value = BitConverter.ToInt16(dataArray, 0);
                IData data = new Data<Int16>(Time, value);
                Values.Add(data);
            }
        }
    }

    public class VariableInt32 : Variable
    {
        public VariableInt32(string instancePath, ushort sizeInByte, ushort typeOfVariable) :
            base(instancePath, sizeInByte, typeOfVariable)
        {
            _DataType = typeof(Int32);
        }

        public override void SetTimeValue(DateTime Time, byte[] dataArray)
        {
            // Requires Size 4; the same bytes that VariableUInt32 would read as 4294967295 give -1
            // here.
            if (Size == dataArray.Count())
            {
                Int32 value = BitConverter.ToInt32(dataArray, 0);
                IData data = new Data<Int32>(Time, value);
                Values.Add(data);
            }
        }

        /// <summary>
        /// Clears the copy's samples but keeps path, name, size, type and the same Color brush.
        /// </summary>
        public override IVariable DeepCopy()
        {
            VariableInt32 copy = (VariableInt32)this.MemberwiseClone();
            copy._Values = new List<IData>();

            return copy;
        }
    }

    public class VariableInt64 : Variable
    {
        public VariableInt64(string instancePath, ushort sizeInByte, ushort typeOfVariable) :
            base(instancePath, sizeInByte, typeOfVariable)
        {
            _DataType = typeof(Int64);
        }

        public override void SetTimeValue(DateTime Time, byte[] dataArray)
        {
            // Requires Size 8 and reads a signed 64-bit value from offset 0.
            if (Size == dataArray.Count())
            {
                Int64 value = BitConverter.ToInt64(dataArray, 0);
                IData data = new Data<Int64>(Time, value);
                Values.Add(data);
            }
        }
    }

    public class VariableReal : Variable
    {
        public VariableReal(string instancePath, ushort sizeInByte, ushort typeOfVariable) :
            base(instancePath, sizeInByte, typeOfVariable)
        {
            _DataType = typeof(Single);
        }

        /// <summary>
        /// Four bytes are read as an IEEE 754 single-precision float.
        /// </summary>
        public override void SetTimeValue(DateTime Time, byte[] dataArray)
        {
            if (Size == dataArray.Count())
            {
                Single value = BitConverter.ToSingle(dataArray, 0);
                IData data = new Data<Single>(Time, value);
                Values.Add(data);
            }
        }
    }

    public class VariableLReal : Variable
    {
        public VariableLReal(string instancePath, ushort sizeInByte, ushort typeOfVariable) :
            base(instancePath, sizeInByte, typeOfVariable)
        {
            _DataType = typeof(Double);
        }

        /// <summary>
        /// Eight bytes are read as an IEEE 754 double; with any other Size no sample is ever
        /// stored.
        /// </summary>
        public override void SetTimeValue(DateTime Time, byte[] dataArray)
        {
            if (Size == dataArray.Count())
            {
                Double value = BitConverter.ToDouble(dataArray, 0);
                IData data = new Data<Double>(Time, value);
                Values.Add(data);
            }
        }
    }
}
