/*
 * Requests a password reset by posting an email address and a salted hash of it to a backend
 * endpoint, then shows the outcome in a thank-you panel. Submit performs a minimal format check
 * before starting Request. The panel opens whether the check fails, the server replies or the
 * request errors.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Security.Cryptography;
using System.Text;
using System.Collections;

public class ForgotPassword : MonoBehaviour {

    public GameObject thankU;
    public Text thankUText;
    public InputField emailInput;

    public void Submit() {
        // Checks only that the text is non-empty and contains an @, so "a@" passes.
        if (emailInput.text != string.Empty && emailInput.text.Contains("@"))
        {
            StartCoroutine(Request());
        }
        else
        {
            thankUText.text = "Please enter a valid E-Mail adress";
            thankU.SetActive(true);
        }
    }

    void Update() {
        // Removes every | character from the input each frame.
        emailInput.text = emailInput.text.Replace("|", string.Empty);
    }

    private IEnumerator Request() {
        var php = "http://app-backend.example/bl_ForgotPassword.php";
        var mForm = new WWWForm();
        mForm.AddField("email", emailInput.text);

        // The hash covers the exact email text sent, as lowercase hex of its MD5 with a fixed salt
        // appended.
        var hash = Md5Sum(emailInput.text + "YOUR_HASH_SALT").ToLower();
        mForm.AddField("hash", hash);

        var www = new WWW(php, mForm);
        yield return www;

        if (www.error == null) {
            // The server's reply text is shown to the user as-is.
            thankUText.text = www.text;
        }
        else {
            print("Fail - " + www.text);
            thankUText.text = www.error;
        }

        thankU.SetActive(true);
    }

    public string Md5Sum(string input) {
        // Use input string to calculate MD5 hash
        var md5 = MD5.Create();
        var inputBytes = Encoding.ASCII.GetBytes(input);
        var hash = md5.ComputeHash(inputBytes);

        // Convert the byte array to hexadecimal string
        var sb = new StringBuilder();
        for (var i = 0; i < hash.Length; i++) {
            sb.Append(hash[i].ToString("X2"));
        }
        return sb.ToString();
    }

}
