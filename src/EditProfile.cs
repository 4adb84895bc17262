/*
 * Lets a signed-in user change phone, email and password by posting them to a backend update
 * endpoint. Update filters every field each frame. Submit then requires both old-password fields
 * to match each other and the password stored in PlayerPrefs before UpdateInfo sends the form,
 * signed with a hash of the stored user name. On success the sent password and email are written
 * back to PlayerPrefs, the profile view refreshes and this panel hides.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using System.Text;
using System.Collections;

public class EditProfile : MonoBehaviour {
    private const string php = "http://app-backend.example/bl_UpdateInfo.php";

	public ViewProfile view;

    public Text debugLog;
    public InputField email;
    public InputField phone;
    public InputField newPassword;
    public InputField oldPassword;
    public InputField oldPasswordAgain;

    public void Submit() {
        CheckPasswords();
    }

    private void CheckPasswords() {
        // Both comparisons use text already filtered by Update, so symbols typed into these fields
        // never take part.
        if (oldPassword.text == oldPasswordAgain.text) {
            debugLog.text = "Passwords Match";
            if (oldPassword.text == PlayerPrefs.GetString("Password")) {
                debugLog.text = "Updating Info";
                StartCoroutine(UpdateInfo());
            }
            else {
                debugLog.text = "Password Is Incorrect";
            }
        }
        else {
            debugLog.text = "Passwords Dont Match";
        }
    }

    void Update() {
        // Email keeps letters, digits, space and @ . _ + -. The other fields keep only letters,
        // digits and spaces, so "p@ss-1" becomes "pss1".
        email.text = Regex.Replace(email.text, "[^a-zA-Z0-9 @._+-]", string.Empty);
        phone.text = ReplaceRegex(phone.text);
        oldPassword.text = ReplaceRegex(oldPassword.text);
        newPassword.text = ReplaceRegex(newPassword.text);
        oldPasswordAgain.text = ReplaceRegex(oldPasswordAgain.text);
    }

    private IEnumerator UpdateInfo()
    {
        var mForm = new WWWForm();
        mForm.AddField("name", PlayerPrefs.GetString("UserName"));
        mForm.AddField("phone", phone.text);
        mForm.AddField("email", email.text);
        // An empty new password keeps the old one.
        var password = newPassword.text == string.Empty ? oldPassword.text : newPassword.text;
        mForm.AddField("password", password);

        // The hash is the lowercase 32-character hex MD5 of the stored user name followed by a
        // fixed salt string.
        var hash = Md5Sum(PlayerPrefs.GetString("UserName") + "YOUR_HASH_SALT").ToLower();
        mForm.AddField("hash", hash);

        var www = new WWW(php, mForm);
        yield return www;

        if (www.error == null)
        {
            print(www.text);
            // Stores the password actually sent, which is the old one when no new password was
            // typed.
            PlayerPrefs.SetString("Password", password);
            PlayerPrefs.SetString("Email", email.text);
            view.View();
            gameObject.SetActive(false);
        }
        else
        {
            print(www.text);
            debugLog.text = www.error;
        }

    }

    private string ReplaceRegex(string x) {
        return Regex.Replace(x, "[^a-zA-Z0-9 ]", string.Empty);
    }

    public string Md5Sum(string input) {
        // Use input string to calculate MD5 hash
        var md5 = MD5.Create();
        // ASCII encoding turns each non-ASCII character into '?', and X2 writes each hash byte as
        // two uppercase hex digits.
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
