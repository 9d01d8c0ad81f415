/*
 * Runs a one-shot high-score effect: enabling shows the banner, particles appear 0.7 seconds
 * later, and 20 seconds after that everything is hidden and the object destroyed.
 */
using UnityEngine;

public class HighScoreAnimation : MonoBehaviour {

    public GameObject HighScoreObject;
    public GameObject[] ParticleArray;
    public bool EnabledObject;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    // While set, the banner slides left at 8 units per second along the camera's axes.
	    if(EnabledObject)
            HighScoreObject.transform.Translate(Vector3.left * Time.deltaTime * 8, Camera.main.transform);
	}

    void OnEnable()
    {
        EnabledObject = true;
        HighScoreObject.SetActive(true);
        // Invoke looks methods up by name, so renaming ShowParticle or HideParticle breaks the
        // chain.
        Invoke("ShowParticle", 0.7f);
    }

    void ShowParticle()
    {
        foreach (GameObject myParticle in ParticleArray)
            myParticle.SetActive(true);
        Invoke("HideParticle", 20f);
    }

    void HideParticle()
    {
        EnabledObject = false;
        foreach (GameObject myParticle in ParticleArray)
            myParticle.SetActive(false);
        HighScoreObject.SetActive(false);
        Destroy(gameObject);
    }
}
