/*
 * Defines three script execution kinds; None is zero, so it is the default value.
 */
namespace OctaneUI
{
    enum ScriptExecuteType
    {
        None,
        Eval,
        Init,
    };
}
