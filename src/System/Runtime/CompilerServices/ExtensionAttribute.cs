/*
 * Defines the attribute that C# marks extension methods with, as in MethodExtensions.
 */
namespace System.Runtime.CompilerServices
{
    public class ExtensionAttribute : Attribute
    {
        public ExtensionAttribute()
        {
        }
    }
}
