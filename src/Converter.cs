/*
 * Declares an empty class with no fields, properties or methods.
 */
namespace TelviLix
{
    using System;
    using System.Windows;
    
    class Converter
    {

    }
}
