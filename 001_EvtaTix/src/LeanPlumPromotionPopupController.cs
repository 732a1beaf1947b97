/*
 * Shows a server-driven promotion message built from localization keys, an optional image file on
 * disk and a JSON payload. On confirm, the payload is parsed as a flat string-to-string map, and a
 * leading "deeplink" entry opens its value as a URL. The message action "accept" is then sent and
 * the popup closes. Cancel sends "reject" before the base cancel.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Cymetec;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Linq;

public class LeanPlumPromotionPopupController : PopupController
{
    [SerializeField]
    private Text _titleText;

    [SerializeField]
    private Text _bodyText;

    [SerializeField]
    private Button _confirmButton;

    [SerializeField]
    private Text _confirmButtonText;

    [SerializeField]
    private Image _image;

    [SerializeField]
    private Button _cancelButton;

    /// <summary>
    /// Raw JSON kept from Init until OnConfirm; null skips the payload handling.
    /// </summary>
    string _jsonPayload;

    private const string DEEPLINK = "deeplink";

    public void Init(string titleKey, string descriptionKey, string acceptTextKey, string imageFile, string cost, string payload)
    {
        _titleText.text = I2.Loc.ScriptLocalization.Get(titleKey);
        _bodyText.text = I2.Loc.ScriptLocalization.Get(descriptionKey);
        _confirmButtonText.text = I2.Loc.ScriptLocalization.Get(acceptTextKey);
        _jsonPayload = payload;

        var tex = (Texture2D)null;

        // A path of exactly "/" means no image, so no file access is attempted.
        if (imageFile != "/")
        {
            tex = LoadImageFile(imageFile);
        }

        // With no texture, whether the file is missing or the path is "/", the image keeps its
        // existing sprite.
        if (tex != null)
        {
            // The sprite covers the whole texture with a centred pivot (0.5, 0.5).
            var sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            _image.sprite = sprite;
        }

        base.Init();
    }

    public void OnConfirm()
    {
        if(_jsonPayload != null)
        {
            Dictionary<string, string> json = JsonConvert.DeserializeObject<Dictionary<string, string>>(_jsonPayload);
            if(json != null && json.Count > 0)
            {
                // An empty object is skipped; only a "deeplink" key as the first
                // entry acts, and its value is opened as a URL.
                string key = json.Keys.First();
                switch(key)
                {
                    case DEEPLINK:
                        {
                            string value = json.Values.First();
                            Application.OpenURL(value);
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
            }
        }

        // Sent after any deeplink has been opened, whether or not the payload had one.
        CymetecPlatform.Instance.ExecuteMessageAction("accept");
        ClosePopup();
    }

    public override void OnCancel()
    {
        // Reports the rejection before the base cancel closes the popup.
        CymetecPlatform.Instance.ExecuteMessageAction("reject");
        base.OnCancel();
    }

    public Texture2D LoadImageFile(string filePath)
    {
        Texture2D texture = null;
        if (File.Exists(filePath))
        {
            byte[] fileData = File.ReadAllBytes(filePath);
            // The 2x2 size is only a starting size; Texture2D.LoadImage resizes the texture to the
            // decoded image.
            texture = new Texture2D(2, 2);
            texture.LoadImage(fileData);
        }

        return texture;
    }
}
