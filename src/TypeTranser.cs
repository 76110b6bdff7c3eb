using System;
using ATL;

class TypeTranser
{
    public TypeTranser()
    {
    }

    /// <summary>
    /// The address held by a boxed IntPtr. Only the address is taken; ownership stays with the
    /// caller.
    /// </summary>
    static unsafe public void* ToPtr(ValueType p)
    {
        return ((IntPtr)(p)).ToPointer();
    }

    static unsafe public string ToString(NativeString* str)
    {
        // The new string is built from the characters GetStringChars returns for this native
        // string.
        return new string(Module1.GetStringChars((StringKeyFinder*)str));
    }

    static public double ToDouble(ValueType dValue)
    {
        return (double)(dValue);
    }

    static public ValueType ToDouble(double dValue)
    {
        return (ValueType)(dValue);
    }

    static public byte ToChar(ValueType c)
    {
        return (byte)(c);
    }

    static public ValueType ToChar(byte c)
    {
        return (ValueType)(c);
    }

    static public ValueType ToShort(Int16 s)
    {
        return (ValueType)(s);
    }

    /// <summary>
    /// Boxes a UInt32, so the result matches ToUInt and is not an Int32.
    /// </summary>
    static public ValueType ToInt(uint l)
    {
        return (ValueType)(l);
    }

    static public ValueType ToInt(Int32 n)
    {
        return (ValueType)(n);
    }

    /// <summary>
    /// Despite the name, the boxed value is an Int32.
    /// </summary>
    static public ValueType ToLong(Int32 l)
    {
        return (ValueType)(l);
    }

    static public ValueType ToUInt(uint n)
    {
        return (ValueType)(n);
    }

    static public float ToFloat(ValueType s)
    {
        // Throws InvalidCastException unless s is a boxed float.
        return (float)(s);
    }

    static public ValueType ToFloat(float f)
    {
        return (ValueType)(f);
    }
}
