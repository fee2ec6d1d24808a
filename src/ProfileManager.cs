/*
 * On enable, fills a profile screen from PlayerPrefs with the saved winner name, prize amount and
 * date, and tints four lifeline icons by saved flags. A coroutine then retypes the name one
 * character at a time, while Update fades the overlay from opaque white to clear.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ProfileManager : MonoBehaviour
{
	public RawImage fader;
	public Color enblClr, dsblClr;
	Color clr;
	public Image audPoll, phone, fifty50, resetQ;
	public Text usernameTxt, day, month, year, moneyText, moneyStringText;
	string story;

	IEnumerator PlayText()
	{
		foreach (char c in story)
		{
			usernameTxt.text += c;
			yield return new WaitForSeconds(.05f);
		}
	}

	void OnEnable()
	{
		fader.color = Color.white;
		clr = fader.color;

		if(!PlayerPrefs.HasKey("WinnerName"))
        {
			PlayerPrefs.SetString("WinnerName", "Play and win a game to write your name here.");
        }
		usernameTxt.text = PlayerPrefs.GetString("WinnerName");
		// story keeps the full name before the label is emptied, so PlayText can append it one
		// character at a time without showing it twice.
		story = usernameTxt.text;
		usernameTxt.text = string.Empty;
		if (PlayerPrefs.HasKey("MoneyText"))
		{
			moneyText.text = PlayerPrefs.GetString("MoneyText");
		}
		if (PlayerPrefs.HasKey("Year"))
		{
			year.text = PlayerPrefs.GetString("Year");
		}
		if (PlayerPrefs.HasKey("Month"))
		{
			month.text = PlayerPrefs.GetString("Month");
		}
		if (PlayerPrefs.HasKey("Day"))
		{
			day.text = PlayerPrefs.GetString("Day");
		}

		// GetInt returns 0 for a missing key, so a lifeline that was never saved shows as
		// disabled.
		if (PlayerPrefs.GetInt("Audll") == 1)
		{
			audPoll.color = enblClr;
		}
		else
		{
			audPoll.color = dsblClr;
		}

		if (PlayerPrefs.GetInt("Phnll") == 1)
		{
			phone.color = enblClr;
		}
		else
		{
			phone.color = dsblClr;
		}

		if (PlayerPrefs.GetInt("Ffnll") == 1)
		{
			fifty50.color = enblClr;
		}
		else
		{
			fifty50.color = dsblClr;
		}

		if (PlayerPrefs.GetInt("Restnll") == 1)
		{
			resetQ.color = enblClr;
		}
		else
		{
			resetQ.color = dsblClr;
		}

		SetStringMoney();
		StartCoroutine("PlayText");
	}

    private void SetStringMoney()
    {

		// Only these four exact amounts get wording; any other value leaves moneyStringText as it
		// was.
		if (PlayerPrefs.GetString("MoneyText") == "40000")
		{
			moneyStringText.text = "Forty Thousands Only";
		}
		if (PlayerPrefs.GetString("MoneyText") == "640000")
		{
			moneyStringText.text = "Six Lacs Forty Thousands Only";
		}
		if (PlayerPrefs.GetString("MoneyText") == "10000000")
		{
			moneyStringText.text = "One Crore Only";
		}
		if (PlayerPrefs.GetString("MoneyText") == "70000000")
		{
			moneyStringText.text = "Seven Crores Only";
		}
	}

	void Update()
	{
		if (clr.a > 0)
		{
			// Alpha drops by one unit per second, so the fade from 1 takes about a second.
			clr.a -= Time.deltaTime * 1f;
			fader.color = clr;
		}
	}
}
