/*
 * One theme entry: a named variable and the value assigned to it.
 */
namespace Web.CommonModels.Models
{
    public class ThemeModel
    {
        public string Variable { get; set; }
        public string Value { get; set; }
    }
}
