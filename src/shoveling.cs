/*
 * Runs the player's coal-shovelling loop each frame. A forward ray from the camera finds whether
 * the player is looking at the outside coal pile, the oven pile or the shovel rack, and Fire2 then
 * takes coal, deposits it as fuel, or grabs a new shovel. Pile size, fuel, energy and shovel
 * durability live on the DifficultyManager, which this script both reads and writes. The fuel
 * level picks which of four pile meshes is shown. Setting playerHasGottenMoreCoal from outside
 * starts a delayed refill of the outside pile.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class shoveling : MonoBehaviour
{
    public DifficultyManager difficultyManager;
    public MeshRenderer shovelMeshRenderer;
    public MeshRenderer coalInShovel;
    public gameManagerScript gameManager;
    public Camera PlayerCamera;
    public float shovelingDistance;
    bool playerCanShovel;
    bool playerHasCoal;
    bool playerCanDepositCoal;
    public bool playerHasGottenMoreCoal;
    public bool playerHasWorkingShovel;
    bool playerCanGrabNewShovel;
    public float AmountToTakeFromPileOutside;
    public float CoalPileScaleOutside;
    public float FuelValueToShovel;
    public float AmountToAddToPileInside;
    public float EnergyValue;
    float CoalPileScaleInside = 1f;
    bool CoalIsDecaying = true;
    public GameObject coalpile_outside;
    public GameObject coalpile_inside;
    public Energy scriptEnergy;
    public MeshRenderer pile1;
    public MeshRenderer pile2;
    public MeshRenderer pile3;
    public MeshRenderer pile4;
    public ParticleSystem coalPipeParticle;
    public AudioSource coalPipeSound;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(CoalDecay());
        // The player starts without a shovel, so no coal can be taken until one is grabbed from
        // the rack.
        shovelMeshRenderer.enabled = false;
        coalInShovel.enabled = false;
        playerHasWorkingShovel = false;
        playerCanGrabNewShovel = true;
        playerCanShovel = false;
        playerCanDepositCoal = false;
        playerHasCoal = false;
    }

    // Update is called once per frame
    void Update()
    {


        // The outside pile's z scale follows Coal_CoalPileOutside every frame, so any change to
        // that value shows on the next frame.
        coalpile_outside.transform.localScale = new Vector3(464.8f, 464.8f, difficultyManager.Coal_CoalPileOutside);
        // Fuel bands choose one pile mesh. For example, a fuel value of 60 passes only the 50 to
        // 75 test and shows pile3, while 100 keeps pile4. Each branch disables the other three.
        if (difficultyManager.Fuel_FuelValue == 0)
        {
            pile1.enabled = false;
            pile2.enabled = false;
            pile3.enabled = false;
            pile4.enabled = false;
        }
        if (difficultyManager.Fuel_FuelValue > 0 && difficultyManager.Fuel_FuelValue < 25)
        {
            pile1.enabled = true;
            pile2.enabled = false;
            pile3.enabled = false;
            pile4.enabled = false;
        }
        if (difficultyManager.Fuel_FuelValue > 25 && difficultyManager.Fuel_FuelValue < 50)
        {
            pile1.enabled = false;
            pile2.enabled = true;
            pile3.enabled = false;
            pile4.enabled = false;
        }
        if (difficultyManager.Fuel_FuelValue > 50 && difficultyManager.Fuel_FuelValue < 75)
        {
            pile1.enabled = false;
            pile2.enabled = false;
            pile3.enabled = true;
            pile4.enabled = false;
        }
        if (difficultyManager.Fuel_FuelValue > 75 && difficultyManager.Fuel_FuelValue < 100)
        {
            pile1.enabled = false;
            pile2.enabled = false;
            pile3.enabled = false;
            pile4.enabled = true;
        }
        if (difficultyManager.Fuel_FuelValue == 100)
        {
            pile1.enabled = false;
            pile2.enabled = false;
            pile3.enabled = false;
            pile4.enabled = true;
        }
        // Clearing the flag before starting the coroutine gives one refill each time the flag is
        // set, not one per frame.
        if (playerHasGottenMoreCoal == true)
        {
            playerHasGottenMoreCoal = false;
            StartCoroutine(playerHasGottenMoreCoalCoroutine());
        }

        // Durability is set to -1 once the break is handled, so this block runs once per broken
        // shovel rather than every frame.
        if (difficultyManager.ShovelDurabilityTrue == 0) 
        {
            FindObjectOfType<AudioManager>().Play("broken shovel");
            difficultyManager.ShovelDurabilityTrue = -1;
            shovelMeshRenderer.enabled = false;
            playerHasWorkingShovel = false;
            playerHasCoal = false;
            coalInShovel.enabled = false;
        }

        RaycastHit hit;

        //takecoal
        if (Physics.Raycast(PlayerCamera.transform.position, PlayerCamera.transform.forward, out hit, shovelingDistance))
        {
            // Shovelling is allowed only while the ray hits a collider tagged coal_pile and the
            // shovel is empty. Hitting nothing clears it.
            if(hit.collider.tag == "coal_pile" && !playerHasCoal)
            {
                playerCanShovel = true;
            }
            else
            {
                playerCanShovel = false;
            }
        }
        else
        {
            if(playerCanShovel == true)
            {
                playerCanShovel = false;
            }
        }

        //takecoal2
        if (Input.GetButtonDown("Fire2") && playerCanShovel == true && playerHasCoal == false && difficultyManager.Coal_CoalPileOutside > 30f && playerHasWorkingShovel == true && gameManager.shovelingEnabled == true)
        {
            // A take needs the pile above 30, a working shovel and shovelling enabled by the game
            // manager. It costs one durability and Energy_ShovellingEnergy.
            difficultyManager.ShovelDurabilityTrue = difficultyManager.ShovelDurabilityTrue - 1;
            FindObjectOfType<AudioManager>().Play("take coal");
            coalInShovel.enabled = true;
            //big pile
            coalpile_outside.transform.localScale = new Vector3(464.8f, 464.8f, difficultyManager.Coal_CoalPileOutside - difficultyManager.Coal_AmountOfCoalThatGetsGrabbed);
            //bigpilevalue
            difficultyManager.Coal_CoalPileOutside = difficultyManager.Coal_CoalPileOutside - difficultyManager.Coal_AmountOfCoalThatGetsGrabbed;
            //clickenergy
            difficultyManager.Energy_EnergyValue = difficultyManager.Energy_EnergyValue - difficultyManager.Energy_ShovellingEnergy;
            scriptEnergy.EnergyTextObject.text = difficultyManager.Energy_EnergyValue.ToString();
            // With the pile at 35 and a grab of 10, the value drops to 25 and is raised back to
            // 30. The scale set above still used 25 for this frame.
            if (difficultyManager.Coal_CoalPileOutside < 30f)
            {
               difficultyManager.Coal_CoalPileOutside = 30f;
            }
            playerHasCoal = true;
            // The deposit raycast below recomputes this in the same frame, so depositing still
            // needs the ray on the oven pile.
            playerCanDepositCoal = true;
            playerCanShovel = false;
        }
        //depositcoal
        if (Physics.Raycast(PlayerCamera.transform.position, PlayerCamera.transform.forward, out hit, shovelingDistance))
        {
            // The same ray is cast again. Only a coal_pile_oven collider, with coal in the shovel,
            // allows depositing.
            if (hit.collider.tag == "coal_pile_oven" && playerHasCoal == true)
            {
                playerCanDepositCoal = true;
            }
            else
            {
                playerCanDepositCoal = false;
            }
        }
        else
        {
            if (playerCanDepositCoal == true)
            {
                playerCanDepositCoal = false;
            }
        }
        //depositcoal2
        if (Input.GetButtonDown("Fire2") && playerCanDepositCoal == true && playerHasCoal == true)
        {
            FindObjectOfType<AudioManager>().Play("put in coal");
            // Each deposit counts one shovelful for the game manager and adds
            // AmountOfFuelThatGetsShovelled to fuel. The band checks turn that into a pile mesh on
            // the next frame.
            gameManager.playerHasShoveledCoal = gameManager.playerHasShoveledCoal + 1;
            coalInShovel.enabled = false;
            //smallpilevalue
            difficultyManager.Fuel_FuelValue = difficultyManager.Fuel_FuelValue + difficultyManager.AmountOfFuelThatGetsShovelled;
            playerHasCoal = false;
            playerCanDepositCoal = false;
            // The take-coal raycast recomputes this at the start of the next frame.
            playerCanShovel = true;
        }
        //getshovel
        if (Physics.Raycast(PlayerCamera.transform.position, PlayerCamera.transform.forward, out hit, shovelingDistance))
        {
            // The rack is usable only while the player has no working shovel and shovelling is
            // enabled.
            if (hit.collider.tag == "shovelrack_trig" && playerHasWorkingShovel == false && gameManager.shovelingEnabled == true)
            {
                playerCanGrabNewShovel = true;
            }
            else
            {
                playerCanGrabNewShovel = false;
            }
        }
        else
        {
            if (playerCanGrabNewShovel == true)
            {
                playerCanGrabNewShovel = false;
            }
        }
        //getshovel2
        if (Input.GetButtonDown("Fire2") && playerCanGrabNewShovel == true)
        {
            // The new shovel gets a random durability from the two bounds. This replaces the -1
            // left by a broken shovel, so the break block can fire again at 0.
            difficultyManager.ShovelDurabilityTrue = Random.Range(difficultyManager.ShovelDurability1, difficultyManager.ShovelDurability2);
            FindObjectOfType<AudioManager>().Play("grab shovel");
            shovelMeshRenderer.enabled = true;
            playerHasWorkingShovel = true;
            playerHasCoal = false;
        }
    }
    
    /// <summary>
    /// Loops while CoalIsDecaying stays true, waking once per second.
    /// </summary>
    public IEnumerator CoalDecay()
    {
       while(CoalIsDecaying == true)
        {
           
            yield return new WaitForSeconds(1f);
        }
    }

    /// <summary>
    /// Plays the pipe sound and particles at once, then waits DelayBeforeFuelArrives seconds before
    /// restoring the outside pile.
    /// </summary>
    public IEnumerator playerHasGottenMoreCoalCoroutine()
    {
        coalPipeSound.Play();
        coalPipeParticle.Play();
        yield return new WaitForSeconds(difficultyManager.DelayBeforeFuelArrives);
        // This scale lasts only until the next Update, which rebuilds it from
        // Coal_CoalPileOutside.
        coalpile_outside.transform.localScale = new Vector3(454.8f, 454.8f, 445.9f);
        difficultyManager.Coal_CoalPileOutside = difficultyManager.Coal_CoalPileOutsideNATIVE;
    }
}
