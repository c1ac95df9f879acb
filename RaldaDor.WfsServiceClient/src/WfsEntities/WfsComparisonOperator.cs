/*
 * Lists the comparison operator names, from ordering tests through Like and Between to null
 * checks.
 */
namespace RaldaDor.WfsServiceClient.WfsEntities
{
    public enum WfsComparisonOperator
    {
        LessThan,
        GreaterThan,
        LessThanEqualTo,
        GreaterThanEqualTo,
        EqualTo,
        NotEqualTo,
        Like,
        Between,
        NullCheck
    }
}
