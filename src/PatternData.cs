/*
 * Plain holder for one placed object's pool id, position, layer, name and path, each a property
 * over a private field; the position goes through Postion.
 */
using UnityEngine;

public class PatternData 
{
	private string patternName;
	
	private string patternPath;
	
	private Vector3 position;
	
	private int poolId;

    private int addLayer;



    public int PoolId
	{
		
		get { return poolId; }
		
		set { poolId = value; }
		
	}
	public string PatternName
	{
		
		get { return patternName; }
		
		set { patternName = value; }
		
	}
    
	public string PatternPath
	{
		
		get { return patternPath; }
		
		set { patternPath = value; }
		
	}

	public Vector3 Postion
	{

		get { return position; }

		set { position = value; }

	}

	public int AddLayer
	{

		get { return addLayer; }

		set { addLayer = value; }

	}
}
