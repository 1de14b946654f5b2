/*
 * Declares an empty custom WPF control type whose only member is a parameterless constructor.
 */
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media.Animation;
using Microsoft.Win32;
using System.IO.Ports;

namespace TelviLix
{
    public class Page45Config : Control
    {
        public Page45Config()
        {
        }
    }
}
