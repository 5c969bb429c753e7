/*
 * Declares the comparison kinds that conditions switch on, plus an AND/OR condition-type enum.
 */
namespace LANREVAN.ModularSetup.Conditions
{
    public enum CheckType
    {
        Equals,
        Unequal,
        BiggerThanOrEqual,
        BiggerThan,
        SmallerThanOrEqual,
        SmallerThan
    }

    public enum ConditionType
    {
        AND,
        OR
    }
}
