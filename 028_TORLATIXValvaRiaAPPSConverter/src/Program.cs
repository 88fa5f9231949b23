using System;

namespace TORLATIX.ValvaRia.APPS.Converter
{
  internal static class Program
  {
    [STAThread]
    private static void Main()
    {
      new ConverterWizard().ShowDialog();
    }
  }
}
