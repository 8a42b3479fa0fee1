/*
 * Gives the program one shared Visual Basic Computer object for its file-system helpers.
 */
namespace WindowsApplication1.My
{
    internal static class MyProject
    {
        internal static Microsoft.VisualBasic.Devices.Computer Computer { get; } = new Microsoft.VisualBasic.Devices.Computer();
    }
}
