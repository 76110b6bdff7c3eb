/*
 * Supplies System.Type objects for DataTable columns. Each getter returns the runtime type of a
 * literal, and GetValueType maps a COLUMN_TYPE code to one of them. CDataTableProvider uses
 * GetStringType for new columns and GetValueType to retype them before the first row.
 */
using System;
using ATL;

class TypeGetter
{
    public TypeGetter()
    {
    }

    static public Type GetStringType()
    {
        return "".GetType();
    }

    static public Type GetDoubleType()
    {
        return (0.0).GetType();
    }

    static public Type GetIntPtrType()
    {
        IntPtr p = new IntPtr();
        return p.GetType();
    }

    /// <summary>
    /// The cast makes this Byte, not Char.
    /// </summary>
    static public Type GetByteType()
    {
        return ((byte)'0').GetType();
    }

    static public Type GetInt16Type()
    {
        return ((System.Int16)0).GetType();
    }

    static public Type GetInt32Type()
    {
        return (0).GetType();
    }

    static public Type GetUint32Type()
    {
        return (0u).GetType();
    }

    /// <summary>
    /// Returns Single, as GetfloatType does.
    /// </summary>
    static public Type GetSingleType()
    {
        return ((float)0.0).GetType();
    }

    static public Type GetfloatType()
    {
        return ((float)0).GetType();
    }

    /// <summary>
    /// Long gives Int32, Double gives Double, String and WString give String, Char gives Byte, and
    /// ULong gives UInt32. Short, Int, Float, Unknow and unlisted codes all fall through to String;
    /// for example, code ColumnType_Float yields typeof(string).
    /// </summary>
    static public Type GetValueType(int enumType)
    {
        switch ((COLUMN_TYPE)enumType)
        {
            case COLUMN_TYPE.ColumnType_Long:
                return TypeGetter.GetInt32Type();
            case COLUMN_TYPE.ColumnType_Short:
                break;
            case COLUMN_TYPE.ColumnType_Double:
                return TypeGetter.GetDoubleType();
            case COLUMN_TYPE.ColumnType_String:
                return TypeGetter.GetStringType();
            case COLUMN_TYPE.ColumnType_Char:
                return TypeGetter.GetByteType();
            case COLUMN_TYPE.ColumnType_Unknow:
                break;
            case COLUMN_TYPE.ColumnType_Int:
                break;
            case COLUMN_TYPE.ColumnType_Float:
                break;
            case COLUMN_TYPE.ColumnType_ULong:
                return TypeGetter.GetUint32Type();
            case COLUMN_TYPE.ColumnType_WString:
                return TypeGetter.GetStringType();
            default:
                break;
        }
        return TypeGetter.GetStringType();
    }
};
