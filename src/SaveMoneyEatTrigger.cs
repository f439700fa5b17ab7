/*
 * When a Ball-tagged coin with gravity on enters, the pig jumps, the coin's size is added to the
 * piggy bank, the coin is destroyed and a sound plays.
 */
using UnityEngine;

public class SaveMoneyEatTrigger : MonoBehaviour
{
    public Animator pigAnimator;
    public PiggyBank piggyBank;

    private AudioSource source;

    
    void Start()
    {
        source = GetComponent<AudioSource>();
    }

    
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag.Equals("Ball"))
        {
            // Coins with gravity off are ignored; counted objects need both a Rigidbody and a
            // SaveMoneyCoin.
            if(other.gameObject.GetComponent<Rigidbody>().useGravity)
            {
                pigAnimator.SetTrigger("Jump");
                piggyBank.SaveMoney(other.gameObject.GetComponent<SaveMoneyCoin>().size);
                Destroy(other.gameObject);
                source.Play();
            }
        }
    }
}
