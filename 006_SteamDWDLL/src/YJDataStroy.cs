/*
 * Provides a constructor, Init and Clear, none of which holds or changes any state.
 */
using UnityEngine;

public class YJDataStroy
{
    public YJDataStroy() 
    {
	
	}

	public void Init() {
	
	}

    public void Clear()
    {
    
    }
}
