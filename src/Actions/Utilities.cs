/*
 * Maps a fixed set of fifteen short type names, matched without regard to case, to .NET types and
 * values: Boolean, Byte, Char, Decimal, Double, the signed and unsigned 16, 32 and 64 bit
 * integers, SByte, Single, String and DateTime. Two methods classify a name, two resolve it to a
 * System.Type, one converts text to a value of that type, and GetTypeOfObject goes back from a
 * value to its name. Each method repeats the same chain of names, so supporting a new type means
 * adding it to every chain.
 */
using System;
using System.Linq;

namespace AutoMate.Plugins.Advanced.Actions
{
    public class Utilities
    {

        /// <summary>
        /// To check the passed in type is primitive or not
        /// </summary>
        public static bool IsPrimitiveType(string typeName)
        {
            // Matching ignores case, so "int32" and "INT32" return true, but "int" and
            // "System.Int32" return false because only the exact short name matches. A null
            // typeName throws NullReferenceException at the first Equals.
            bool bRet = false;
            if(typeName.Equals("Boolean",StringComparison.InvariantCultureIgnoreCase))
                bRet = true;
            else if(typeName.Equals("Byte",StringComparison.InvariantCultureIgnoreCase))
                bRet = true;
            else if(typeName.Equals("Char",StringComparison.InvariantCultureIgnoreCase))
                bRet = true;
            else if(typeName.Equals("Decimal",StringComparison.InvariantCultureIgnoreCase))
                bRet = true;
            else if (typeName.Equals("Double", StringComparison.InvariantCultureIgnoreCase))
                bRet = true;
            else if (typeName.Equals("Int16", StringComparison.InvariantCultureIgnoreCase))
                bRet = true;
            else if (typeName.Equals("Int32", StringComparison.InvariantCultureIgnoreCase))
                bRet = true;
            else if (typeName.Equals("Int64", StringComparison.InvariantCultureIgnoreCase))
                bRet = true;
            else if (typeName.Equals("SByte", StringComparison.InvariantCultureIgnoreCase))
                bRet = true;
            else if (typeName.Equals("Single", StringComparison.InvariantCultureIgnoreCase))
                bRet = true;
            else if (typeName.Equals("String", StringComparison.InvariantCultureIgnoreCase))
                bRet = true;
            else if (typeName.Equals("UInt16", StringComparison.InvariantCultureIgnoreCase))
                bRet = true;
            else if (typeName.Equals("UInt32", StringComparison.InvariantCultureIgnoreCase))
                bRet = true;
            else if (typeName.Equals("UInt64", StringComparison.InvariantCultureIgnoreCase))
                bRet = true;
            else if (typeName.Equals("DateTime", StringComparison.InvariantCultureIgnoreCase))
                bRet = true;

            return bRet;
        }

        /// <summary>
        /// To check the passed in type is primitive array or not
        /// </summary>
        public static bool IsArrayType(string typeName)
        {
            bool bPrimitive = false;
            bool bArray = false;

            // Unlike IsPrimitiveType, this only tests how the name begins, so "Int32[]" passes
            // this first check.
            if(typeName.StartsWith("Boolean",StringComparison.InvariantCultureIgnoreCase))
                bPrimitive = true;
            else if(typeName.StartsWith("Byte",StringComparison.InvariantCultureIgnoreCase))
                bPrimitive = true;
            else if(typeName.StartsWith("Char",StringComparison.InvariantCultureIgnoreCase))
                bPrimitive = true;
            else if(typeName.StartsWith("Decimal",StringComparison.InvariantCultureIgnoreCase))
                bPrimitive = true;
            else if (typeName.StartsWith("Double", StringComparison.InvariantCultureIgnoreCase))
                bPrimitive = true;
            else if (typeName.StartsWith("Int16", StringComparison.InvariantCultureIgnoreCase))
                bPrimitive = true;
            else if (typeName.StartsWith("Int32", StringComparison.InvariantCultureIgnoreCase))
                bPrimitive = true;
            else if (typeName.StartsWith("Int64", StringComparison.InvariantCultureIgnoreCase))
                bPrimitive = true;
            else if (typeName.StartsWith("SByte", StringComparison.InvariantCultureIgnoreCase))
                bPrimitive = true;
            else if (typeName.StartsWith("Single", StringComparison.InvariantCultureIgnoreCase))
                bPrimitive = true;
            else if (typeName.StartsWith("String", StringComparison.InvariantCultureIgnoreCase))
                bPrimitive = true;
            else if (typeName.StartsWith("UInt16", StringComparison.InvariantCultureIgnoreCase))
                bPrimitive = true;
            else if (typeName.StartsWith("UInt32", StringComparison.InvariantCultureIgnoreCase))
                bPrimitive = true;
            else if (typeName.StartsWith("UInt64", StringComparison.InvariantCultureIgnoreCase))
                bPrimitive = true;
            else if (typeName.StartsWith("DateTime", StringComparison.InvariantCultureIgnoreCase))
                bPrimitive = true;

            // Both brackets must appear somewhere in the name. Both flags must then hold:
            // "Int32[]" gives true, "Int32" gives false for lack of brackets, and "Object[]" gives
            // false because no prefix matched.
            if (typeName.Contains("[") && typeName.Contains("]"))
                bArray = true;

            return (bPrimitive && bArray);
        }

        /// <summary>
        /// To create the passed in type object using the passed in value
        /// </summary>
        public static object CreateObject(string typeName, string value)
        {
            object returnValue = null;

            // Convert.ChangeType with a TypeCode parses with the current culture, so whether "1.5"
            // converts to Double depends on the decimal separator in force. Text that does not
            // parse throws FormatException, and an out-of-range value such as "300" as Byte throws
            // OverflowException. Char needs exactly one character, and CreateObject("int32", "42")
            // returns a boxed int 42.
            if(typeName.Equals("Boolean",StringComparison.InvariantCultureIgnoreCase))
                returnValue = Convert.ChangeType(value, TypeCode.Boolean);	
            else if(typeName.Equals("Byte",StringComparison.InvariantCultureIgnoreCase))
                returnValue = Convert.ChangeType(value, TypeCode.Byte);	
            else if(typeName.Equals("Char",StringComparison.InvariantCultureIgnoreCase))
                returnValue = Convert.ChangeType(value, TypeCode.Char);	
            else if(typeName.Equals("Decimal",StringComparison.InvariantCultureIgnoreCase))
                returnValue = Convert.ChangeType(value, TypeCode.Decimal);	
            else if(typeName.Equals("Double",StringComparison.InvariantCultureIgnoreCase))
                returnValue = Convert.ChangeType(value, TypeCode.Double);	
            else if(typeName.Equals("Int16",StringComparison.InvariantCultureIgnoreCase))
                returnValue = Convert.ChangeType(value, TypeCode.Int16);	
            else if(typeName.Equals("Int32",StringComparison.InvariantCultureIgnoreCase))
                returnValue = Convert.ChangeType(value, TypeCode.Int32);	
            else if(typeName.Equals("Int64",StringComparison.InvariantCultureIgnoreCase))
                returnValue = Convert.ChangeType(value, TypeCode.Int64);	
            else if(typeName.Equals("SByte",StringComparison.InvariantCultureIgnoreCase))
                returnValue = Convert.ChangeType(value, TypeCode.SByte);	
            else if(typeName.Equals("Single",StringComparison.InvariantCultureIgnoreCase))
                returnValue = Convert.ChangeType(value, TypeCode.Single);	
            else if(typeName.Equals("String",StringComparison.InvariantCultureIgnoreCase))
                returnValue = Convert.ChangeType(value, TypeCode.String);	
            else if(typeName.Equals("UInt16",StringComparison.InvariantCultureIgnoreCase))
                returnValue = Convert.ChangeType(value, TypeCode.UInt16);	
            else if(typeName.Equals("UInt32",StringComparison.InvariantCultureIgnoreCase))
                returnValue = Convert.ChangeType(value, TypeCode.UInt32);	
            else if(typeName.Equals("UInt64",StringComparison.InvariantCultureIgnoreCase))
                returnValue = Convert.ChangeType(value, TypeCode.UInt64);
            else if (typeName.Equals("DateTime", StringComparison.InvariantCultureIgnoreCase))
                returnValue = Convert.ChangeType(value, TypeCode.DateTime);

            // A name outside the list skips every branch and returns null without any conversion.
            return returnValue;
        }

        /// <summary>
        /// To create the specified type
        /// </summary>
        public static System.Type CreateType(string typeName)
        {
            System.Type returnType = null;

            // Type.GetType resolves namespace-qualified core names such as "System.Int32" without
            // an assembly name. As elsewhere, the short name is compared ignoring case, and an
            // unlisted name leaves the result null.
            if(typeName.Equals("Boolean",StringComparison.InvariantCultureIgnoreCase))
                returnType = Type.GetType("System.Boolean");	
            else if(typeName.Equals("Byte",StringComparison.InvariantCultureIgnoreCase))
                returnType = Type.GetType("System.Byte");	
            else if(typeName.Equals("Char",StringComparison.InvariantCultureIgnoreCase))
                returnType = Type.GetType("System.Char");	
            else if(typeName.Equals("Decimal",StringComparison.InvariantCultureIgnoreCase))
                returnType = Type.GetType("System.Decimal");	
            else if(typeName.Equals("Double",StringComparison.InvariantCultureIgnoreCase))
                returnType = Type.GetType("System.Double");	
            else if(typeName.Equals("Int16",StringComparison.InvariantCultureIgnoreCase))
                returnType = Type.GetType("System.Int16");	
            else if(typeName.Equals("Int32",StringComparison.InvariantCultureIgnoreCase))
                returnType = Type.GetType("System.Int32");	
            else if(typeName.Equals("Int64",StringComparison.InvariantCultureIgnoreCase))
                returnType = Type.GetType("System.Int64");	
            else if(typeName.Equals("SByte",StringComparison.InvariantCultureIgnoreCase))
                returnType = Type.GetType("System.SByte");	
            else if(typeName.Equals("Single",StringComparison.InvariantCultureIgnoreCase))
                returnType = Type.GetType("System.Single");	
            else if(typeName.Equals("String",StringComparison.InvariantCultureIgnoreCase))
                returnType = Type.GetType("System.String");	
            else if(typeName.Equals("UInt16",StringComparison.InvariantCultureIgnoreCase))
                returnType = Type.GetType("System.UInt16");	
            else if(typeName.Equals("UInt32",StringComparison.InvariantCultureIgnoreCase))
                returnType = Type.GetType("System.UInt32");	
            else if(typeName.Equals("UInt64",StringComparison.InvariantCultureIgnoreCase))
                returnType = Type.GetType("System.UInt64");
            else if (typeName.Equals("DateTime", StringComparison.InvariantCultureIgnoreCase))
                returnType = Type.GetType("System.DateTime");

            return returnType;
        }

        /// <summary>
        /// To create the specified array type
        /// </summary>
        public static System.Type CreateArrayType(string typeName)
        {
            // No name check is done here: "Int32[]" becomes "System.Int32[]" and resolves to the
            // int array type. Type.GetType matches case-sensitively, though, so "int32[]" returns
            // null even though IsArrayType accepts it, and any name that resolves to nothing also
            // returns null rather than throwing.
            return Type.GetType("System." + typeName);
        }


        /// <summary>
        /// To get the Type of the given object
        /// </summary>
        public static string GetTypeOfObject(object obj)
        {
            // Each case matches the exact runtime type of the value, so case order does not change
            // the result. Null matches no type pattern and falls to default, as does any other
            // type, including an enum whose underlying type is listed. The names returned are
            // those the other methods accept, so GetTypeOfObject(42) gives "Int32" and
            // CreateType("Int32") gives back System.Int32.
            switch (obj)
            {
                 case string s :
                return "String";
                 case bool b :
                return "Boolean";
                 case byte b :
                return "Byte";
                 case char c :
                return "Char";
                case short s :
                return "Int16";
                case int i :
                return "Int32";
                case long l :
                return "Int64";
                case float f :
                return "Single";
                case double d :
                return "Double";
                case decimal d :
                return "Decimal";
                case ushort u :
                return "UInt16";
                case uint u :
                return "UInt32";
                case ulong u :
                return "UInt64";
                case sbyte s :
                return "SByte";
                case DateTime dt :
                return "DateTime";
                default :
                return null;
            }
        }
    }
}
