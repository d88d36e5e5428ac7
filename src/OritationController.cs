/*
 * Reads the scan orientation through GameInteraction.GetScanOritation and caches it as an
 * Oritation_TYPE. For Landscape it also sets isHeng on the game control.
 */
using UnityEngine;

public class OritationController : MonoBehaviour
{
	private const string Landscape = "Landscape";
	private const string Portrait = "Portrait";
	private static OritationController m_OritationController;
	private  Oritation_TYPE m_Oritation_TYPE;

	public static  OritationController GetInstace()
	{
		if( m_OritationController == null)
		{
			m_OritationController = new OritationController();
		}
		return m_OritationController;
	}

	private OritationController()
	{

	}

	public Oritation_TYPE GetOritationTYPE()
	{
		// Only a None value triggers the lookup. A string other than the two constants leaves the
		// field unchanged, so the next call asks again.
		if(m_Oritation_TYPE == Oritation_TYPE.None)
		{
			switch(GameInteraction.GetScanOritation())
			{
			case Portrait:
				m_Oritation_TYPE = Oritation_TYPE.Portrait;
				break;
			case Landscape:
				m_Oritation_TYPE = Oritation_TYPE.Landscape;
				GameGlobal.m_gamecontrol.isHeng = true;
				break;
			}
		}
		Debug.Log("===m_Oritation_TYPE==="+m_Oritation_TYPE);
		return m_Oritation_TYPE;
	}


	void Start () {
	
	}
	
	void Update () {
	
	}
}
