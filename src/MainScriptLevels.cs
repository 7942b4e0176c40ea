/*
 * Component whose Start and Update bodies are empty, so attaching it adds no behaviour.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class MainScriptLevels : MonoBehaviour
{
   
    void Start()
    {

    }


    void Update()
    {

      

    }

}
