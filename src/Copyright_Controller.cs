using UnityEngine;
using UnityEngine.UI;

public class Copyright_Controller : MonoBehaviour
{
	public Text copyrightText;

	private void Start()
	{
		if (Status.platform == "windows_mpc_premium")
		{
			this.copyrightText.text = Localizator.fGetText("copyrights_txt_mpc");
			return;
		}
		if (Status.platform == "windows_fgp_premium")
		{
			this.copyrightText.text = Localizator.fGetText("copyrights_txt_fgp");
			return;
		}
		if (Status.platform == "windows_mrg_premium")
		{
			this.copyrightText.text = Localizator.fGetText("copyrights_txt_mrg");
			return;
		}
		this.copyrightText.enabled = false;
	}
}
