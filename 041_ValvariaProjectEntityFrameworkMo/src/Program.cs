/*
 * Entry point whose Main is empty, so running the program does nothing.
 */
namespace Valvaria.Project.EntityFrameworkModel
{
    internal class Program
    {
        static void Main(string[] args)
        {
        }
    }
}
