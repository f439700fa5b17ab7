using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Settings panel. Each button only switches the active state of its privacy or contact page, or of
/// the panel itself.
/// </summary>
public class MainConfig : MonoBehaviour
{
    public GameObject privacyPage;
    public GameObject contactUpPage;
    // Start is called before the first frame update
    void Start()
    {
      
    }


    // Update is called once per frame
    void Update()
    {
 
    }


    public void ShowPrivacy()
    {
        privacyPage.SetActive(true);
    }

    public void ShowContact() 
    {
        contactUpPage.SetActive(true);
    }

    public void HidePrivacy()
    {
        privacyPage.SetActive(false);
    }


    public void HideContact()
    {
        contactUpPage.SetActive(false);
    }


    public void HideMainConfig()
    {
        gameObject.SetActive(false);
    }
}
