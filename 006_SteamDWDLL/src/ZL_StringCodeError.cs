/*
 * Forwards parser error messages to the handler assigned to errorOutput, and drops them when none
 * is assigned.
 */
using UnityEngine;

public class ZL_StringCodeError
{
    public delegate void ErrorOutput( string _error );
    public ErrorOutput errorOutput;
    public ZL_StringCodeError()
    {
    }
    public void Init()
    {
    }
    public void Error( string _error )
    {
        if (errorOutput != null)
        {
            errorOutput(_error);
        }
    }
}
