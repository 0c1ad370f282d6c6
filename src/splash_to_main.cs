using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class splash_to_main : MonoBehaviour
{
  
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(splash_coroutine());
    }

    /// <summary>
    /// Loads "Menu" by name after 2 seconds; that scene must be in the build.
    /// </summary>
    public IEnumerator splash_coroutine()
    {
        yield return new WaitForSeconds(2);
        SceneManager.LoadScene("Menu");
    }
}
