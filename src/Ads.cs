using UnityEngine;

public class Ads : MonoBehaviour 
{
    
    private AdmobVNTIS ads;

	// Use this for initialization
	void Start () 
    {
        // Requires a scene object named AdmobVNTISObject carrying an AdmobVNTIS component.
        ads = (AdmobVNTIS) GameObject.Find("AdmobVNTISObject").GetComponent("AdmobVNTIS");
        ads.setMargins(0.1f, 0);
        AdmobVNTIS.Rules[] r = new AdmobVNTIS.Rules[] { AdmobVNTIS.Rules.ALIGN_PARENT_BOTTOM };
        ads.setRules(r, r.Length);
        ads.showBanner();
	}
	
	// Update is called once per frame
	void Update () 
    {
	}
}
