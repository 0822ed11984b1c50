/*
 * Collects a ten-character mobile number, texts the player a four-digit code through an HTTP form
 * post, and checks the code typed back. OnOkClick drives both steps, choosing by which panel is
 * active. On the number step it stores the number under the PHNO key and starts sendOTPToPlayer,
 * which builds the code with NextDigit, signs the request with Md5Sum and hands the reply to
 * parseXML. The code is kept in otpCode, shared between the sending coroutine and the later check,
 * and a matching entry writes the number into the saved player profile and uploads it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using UnityEngine.Networking;
using I2.Loc;
using CodeStage.AntiCheat.ObscuredTypes;

public class CMobileNoPopUpPage : RI_UIPage
{
    public InputField inputObj;
    public GameObject mobileNoPanel;
    public GameObject otpPanel;
    public InputField otpMobileNoPanel;
    public Text statusMsg;
    public InputField enteredOTPNumber;
    private string otpCode;
    private string md5Hash;

    /// <summary>
    /// Shared cryptographic random source that NextDigit draws on for every code digit.
    /// </summary>
    private static readonly RNGCryptoServiceProvider otpRandom = new RNGCryptoServiceProvider();

    /// <summary>
    /// Resets the popup to its first step: number entry visible, code entry and status text hidden.
    /// </summary>
    public override void Init()
    {
        base.Init();
        Debug.Log("CMobileNoPopUpPage Init");
        mobileNoPanel.SetActive(true);
        otpPanel.SetActive(false);
        statusMsg.gameObject.SetActive(false);
    }
    public void OnOkClick()
    {
        // The active panel tells which step this OK press belongs to: number entry or code entry.
        if (mobileNoPanel.activeSelf)
        {
            // Only the length is checked here; exactly ten characters moves on to the code step.
            if (inputObj.text.Length==10)
            {
                Debug.Log("InputObj" + inputObj.text);
                ObscuredPrefs.SetString("PHNO", inputObj.text);

                statusMsg.gameObject.SetActive(false);
                mobileNoPanel.SetActive(false);
                otpPanel.SetActive(true);
                Debug.Log("ObscuredPrefs" + ObscuredPrefs.GetString("PHNO"));
                otpMobileNoPanel.text = ObscuredPrefs.GetString("PHNO");
                Debug.Log("otpMobileNoPanel"+ otpMobileNoPanel.text);

                // StartCoroutine runs sendOTPToPlayer up to its first yield at once, so otpCode is
                // already set when this call returns.
                StartCoroutine(sendOTPToPlayer());
            }
            else{
                statusMsg.gameObject.SetActive(true);
                statusMsg.text = ScriptLocalization.InvalidMobileNumberText;

                // The status font follows the current language setting; the same choice repeats in
                // every branch that shows a message.
                if (CGameSoundManager.s_SoundManager.m_Englishlang)
                {
                    statusMsg.font = CGameFSM.Instance.SemiBoldEnglish;
                }
                else
                {
                    statusMsg.font = CGameFSM.Instance.Hindi;
                }
            }



        }
        else {
            // Compares against the code from the latest send; entering a new number replaces it.
            if (enteredOTPNumber.text.Equals(otpCode))
            {
                statusMsg.gameObject.SetActive(true);
                statusMsg.text = ScriptLocalization.verifiedText;
                if (CGameSoundManager.s_SoundManager.m_Englishlang)
                {
                    statusMsg.font = CGameFSM.Instance.SemiBoldEnglish;
                }
                else
                {
                    statusMsg.font = CGameFSM.Instance.Hindi;
                }
                // The quarter-second delay leaves the verified message on screen before the popup
                // closes and the profile is saved and uploaded.
                LeanTween.delayedCall(0.25f, () =>
                {
                    RI_UIManager.Instance.HidePage(EUIPageId.MOBILE_NUMBER_POPUP);

                    RI_UIManager.Instance.HidePage(EUIPageId.MOBILE_NUMBER_POPUP);

                    RI_UIManager.Instance.ShowPage(EUIPageId.REDEMPTION_CONFORMATION_MESSAGE_PAGE);
                    CGameFSM.Instance.DataManager.m_userProfile.MobileNumber = otpMobileNoPanel.text;
                    SerializedSave.Save<CPlayerProfile>("PlayerProfile", CGameFSM.Instance.DataManager.m_userProfile);
                    GameFSM.DataManager.UploadUserProfile();
                });

            }
            else
            {
                // A wrong code clears the number and returns to the first step, so a fresh code
                // has to be sent.
                inputObj.text = string.Empty;
                statusMsg.gameObject.SetActive(true);
                statusMsg.text = ScriptLocalization.unabletoVerifyText;
                mobileNoPanel.SetActive(true);
                otpPanel.SetActive(false);
                if (CGameSoundManager.s_SoundManager.m_Englishlang)
                {
                    statusMsg.font = CGameFSM.Instance.SemiBoldEnglish;
                }
                else
                {
                    statusMsg.font = CGameFSM.Instance.Hindi;
                }
            }
        }
    }

    /// <summary>
    /// Returns a value from min up to max minus one: four random bytes are read as an unsigned int
    /// and taken modulo the range width. For min 0, max 9 and bytes giving 20, 20 mod 9 is 2, so it
    /// returns 2.
    /// </summary>
    private static int NextDigit(int min, int max)
    {
        byte[] buffer = new byte[4];
        otpRandom.GetBytes(buffer);
        uint value = System.BitConverter.ToUInt32(buffer, 0);
        return min + (int)(value % (uint)(max - min));
    }

    IEnumerator sendOTPToPlayer() {

        otpCode = string.Empty;
        // The first digit comes from 1 to 8, so the code never starts with zero and always has
        // four characters.
        int _nd = NextDigit(1, 9);
        otpCode += string.Empty + _nd;
        _nd = NextDigit(0, 9);
        otpCode += string.Empty + _nd;
        _nd = NextDigit(0, 9);
        otpCode += string.Empty + _nd;
        _nd = NextDigit(0, 9);
        otpCode += string.Empty + _nd;
        Debug.Log("OTP Generated");
        // The hash covers the number, the code and the service values joined by #, matching the
        // fields posted below.
        md5Hash = Md5Sum(ObscuredPrefs.GetString("PHNO") + "#" + otpCode+"#YOUR_SERVICE_ID#YOUR_HASH_SECRET");
        Debug.Log("MD5 Hash:" + md5Hash);
        Debug.Log("MDN:" + ObscuredPrefs.GetString("PHNO"));
        WWWForm form = new WWWForm();
        form.AddField("mdn", ObscuredPrefs.GetString("PHNO"));
        form.AddField("sid", "YOUR_SERVICE_ID");
        form.AddField("code", otpCode);
        form.AddField("hash", md5Hash);
        UnityWebRequest www = UnityWebRequest.Post("http://203.0.113.10/sendsmsNew/samsms", form);
        www.SetRequestHeader("clientid", "YOUR_CLIENT_ID");
        // Suspends until the request finishes; errors are only logged, and the code panel stays
        // open.
        yield return www.Send();       

        if (www.isError)
        {
            Debug.Log(www.error);
        }
        else
        {
            Debug.Log("Response:" + www.downloadHandler.text);
            parseXML(www.downloadHandler.text);            
            Debug.Log("Form upload complete!");
        }
    }
    public void OnCloseClick()
    {
        RI_UIManager.Instance.HidePage(EUIPageId.MOBILE_NUMBER_POPUP);
    }

    /// <summary>
    /// Returns the MD5 of the UTF-8 bytes as lowercase hex. Each byte is padded to two digits, so
    /// 0x0a becomes 0a, and the 16 bytes always give 32 characters.
    /// </summary>
    public string Md5Sum(string strToEncrypt)
    {
        UTF8Encoding ue = new UTF8Encoding();
        byte[] bytes = ue.GetBytes(strToEncrypt);

        // hash bytes
        MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
        byte[] hashBytes = md5.ComputeHash(bytes);

        // Convert the hash bytes to a string (base 16)
        string hashString = string.Empty;

        for (int i = 0; i < hashBytes.Length; i++)
        {
            hashString += System.Convert.ToString(hashBytes[i], 16).PadLeft(2, '0');
        }

        return hashString.PadLeft(32, '0');
    }

    private void parseXML(string xmlText)
    {
        // Replies of one character or less are ignored.
        if (xmlText.Length > 1)
        {
            XmlDocument doc = new XmlDocument();
            // A null resolver stops the parser from fetching external resources referenced by the
            // reply.
            doc.XmlResolver = null;
            doc.LoadXml(xmlText);

            XmlNode xn = doc.DocumentElement.SelectSingleNode("/response/statuscode");
            XmlNode statusNode = doc.DocumentElement.SelectSingleNode("/response/status");

               // Any status code other than 200 sends the player back to number entry with the
               // failure message.
               if (!xn.InnerText.Equals("200"))
                {
                    statusMsg.gameObject.SetActive(true);
                    statusMsg.text = ScriptLocalization.unabletoVerifyText;
                    mobileNoPanel.SetActive(true);
                    otpPanel.SetActive(false);
                    if (CGameSoundManager.s_SoundManager.m_Englishlang)
                    {
                        statusMsg.font = CGameFSM.Instance.SemiBoldEnglish;
                    }
                    else
                    {
                        statusMsg.font = CGameFSM.Instance.Hindi;
                    }
                }

        }

    }
}
