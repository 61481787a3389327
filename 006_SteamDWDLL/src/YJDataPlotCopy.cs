/*
 * Provides Init, Clear, Copy and Settlement entry points whose bodies do nothing, and holds no
 * state.
 */
using UnityEngine;

public class YJDataPlotCopy
{
	public YJDataPlotCopy() 
    {
	
	}

	public void Init() {
	
	}

    public void Clear()
    {
    
    }

    public void Copy()
    {
    
    }

    public void Settlement()
    {
    
    }
}
