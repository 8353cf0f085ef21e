using UnityEngine;

[System.Serializable]
public class CardAttractor : MonoBehaviour
{
    public bool isPersonal; // whether this is personal for player
    public int amount; // amount of chips in the stack/pot
    public int newAmount; // amount of chips new to an existing stack/pot

    public GameObject poof; // poof prefab, we instantiate this
    public string chipsInPotTagName = "ChipsInPot";
    public AudioSource swisher;
    public AudioSource dink;

    public virtual void  Start()
    {
        if (isPersonal)
        dink = (AudioSource)((GameObject.Find("Point")).GetComponent(typeof(AudioSource)));
    }

    public virtual void  setAmount(int newAmt)
    {
        if (newAmt == 0)
        {
            amount = 0;
            newAmount = 0;
        }
        else
            newAmount = newAmt - amount;
    }

    public virtual void  Attract()
    {
        InvokeRepeating("shuffle", 0, 0.2f);
        if (isPersonal)
            Invoke("stopShuffle", 3);
        else
            Invoke("stopShuffle", 1);
        
        GameObject[] chipsInPot = GameObject.FindGameObjectsWithTag("Chip");
        
        // if personal chips, destroy them too quick for visuals but smooth for music
        if (isPersonal)
        {
            chipsInPot = GameObject.FindGameObjectsWithTag(chipsInPotTagName);

            for (int i = 0; i < chipsInPot.Length; i++)
            {
                chipsInPot[i].transform.rigidbody.isKinematic = false;
                chipsInPot[i].transform.rigidbody.velocity += new Vector3(0, Random.Range(7, 10), 0);
                // Each DeleteAndPlay call removes only the first chip it finds, so this removes
                // one chip every 0.1 s. For example, 20 chips are gone by 1.9 s, before the 3 s
                // stopShuffle.
                Invoke("DeleteAndPlay", i * 0.1f);
            }
        
        }
        else
        {
            // tag the chips so the shuffle will be tagged correctly
            for (int i = 0; i < chipsInPot.Length; i++)
            {
                // Retagging moves these chips into what shuffle and stopShuffle find.
                chipsInPot[i].tag = chipsInPotTagName;
                chipsInPot[i].transform.rigidbody.velocity += new Vector3(0, Random.Range(7, 10), 0);
            }
        }
        
    }

    public virtual void  DeleteAndPlay()
    {
        GameObject[] chipsInPot = GameObject.FindGameObjectsWithTag(chipsInPotTagName);
        if (chipsInPot.Length > 0)
        {
            chipsInPot[0].transform.rigidbody.isKinematic = false;
            chipsInPot[0].transform.rigidbody.velocity += new Vector3(0, Random.Range(7, 10), 0);
            Destroy(chipsInPot[0]);
        }
    }

    public virtual void  shuffle()
    {
        // get all the chips tagged as chips in the pot
        GameObject[] chipsInPot = GameObject.FindGameObjectsWithTag(chipsInPotTagName);

        // initial shuffle force on the current stack
        for (int i = 0; i < chipsInPot.Length; i++)
        {
            // Chips still kinematic are not pulled.
            if (chipsInPot[i].transform.rigidbody.isKinematic == true) // ignore kinematic
                continue;
            // Speed grows with distance from this object, and it is reset every 0.2 s tick.
            chipsInPot[i].transform.rigidbody.velocity = 2 * (transform.position - chipsInPot[i].transform.position);
            chipsInPot[i].transform.rigidbody.velocity += new Vector3(0, Random.Range(1, 5), 0);
        }
    }

    public virtual void  stopShuffle()
    {
        // get all the chips tagged as chips in the pot
        GameObject[] chipsInPot = GameObject.FindGameObjectsWithTag(chipsInPotTagName);
        
        // destroy present stack, if we are personal then the new stack is shifted from point to pot
        if (newAmount != 0)
        {
            // clear old stack, destroy all chips, emulate visually a chip shift
            for (int i = 0; i < chipsInPot.Length; i++)
                Destroy(chipsInPot[i], 0.1f);
            
            // Must run before newAmount is reset, because addThemChips reads it.
            addThemChips();
            amount += newAmount;
            newAmount = 0;
        }
        
        // kill the shuffle invoker
        CancelInvoke();
        
        // Play shuffle sound
        if (swisher)
        swisher.Play();
    }

    public virtual void  addThemChips()
    {
        // get a new stack of the whole amount, instantiate skins, tag them as chips in the pot
        ChipStack anotherStack = (ChipStack)(gameObject.GetComponent("ChipStack"));
        // Requires a ChipStack component on this object.
        anotherStack.addChips(amount + newAmount, true);
        
    }
}
