/*
 * Instantiable form of Operator that inherits every member and adds none of its own.
 */
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Global
{
    public class GlobalOperator : Operator
    {
    }
}
