/*
 * Draws Charlie's tigerBlood as a fraction of maxHealth through the material's _Cutoff, only when
 * health changes; 30 of 120 gives cutoff 0.75, capped at 0.99.
 */
using UnityEngine;

public class HealthBar : MonoBehaviour {
	
	
	public int lastHealth;
	public GameObject cS;
	
	float OriginalX;
	
	public Material mat;
	
	
	
	
	
	void Start()
	{
		OriginalX = transform.position.x;
		mat.SetFloat("_Cutoff", 0.01f);

		
	}
	
	
	void Update()
	{
		if(cS.GetComponent<Charlie>().tigerBlood != lastHealth)
		{
			float perc = (float)cS.GetComponent<Charlie>().tigerBlood/(float)cS.GetComponent<Charlie>().maxHealth;

			if(perc < 0.01f)
				perc = 0.01f;
			
			mat.SetFloat("_Cutoff", 1 - perc );
			
		
			
			lastHealth = cS.GetComponent<Charlie>().tigerBlood;
		}
		
	}
	
	
}
