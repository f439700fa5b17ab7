/*
 * A sequencer cell that flips between white and black when the pointer enters it while changeCount
 * allows, updates its icon through its own PropertyChanged event, and plays its clip with an
 * animation trigger when PlaySound is called.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.ComponentModel;

public class TapMusicItem : MonoBehaviour, IPointerEnterHandler,INotifyPropertyChanged
{
    [HideInInspector]
    public AudioClip clip;
    bool isWhite;
    public bool IsWhite {
        get
        {
            return isWhite;
        }
        set
        {
            isWhite = value;
            // The name "isWhite" must match the string the handler checks, or the icon won't
            // change.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("isWhite"));
        }
    }
    [HideInInspector]
    public int changeCount;
    public Animator animator;

    public Sprite black;
    public Sprite white;

    public Image icon;
    public AudioSource audioSource;

    public event PropertyChangedEventHandler PropertyChanged;
    // Use this for initialization
    void Start () {
        audioSource.clip = clip;
        // Subscribed in Start, so IsWhite changes made before Start don't update the icon.
        PropertyChanged += TapMusicItem_PropertyChanged;
    }

    private void TapMusicItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName.Equals("isWhite"))
        {
            if (isWhite)
            {
                icon.sprite = white;
            }
            else
            {
                icon.sprite = black;
            }
        }
    }

    // Update is called once per frame
    void Update () {
		
	}

    public void PlaySound()
    {
        audioSource.Play();
        animator.SetTrigger("PlaySound");
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        // Grid sets changeCount to 1 on each press, so dragging back over a cell in the same press
        // doesn't flip it again.
        if (changeCount > 0)
        {
            IsWhite = !IsWhite;
            changeCount--;
        }
    }
}
