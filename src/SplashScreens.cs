/*
 * Memberless component; Program puts one in the reader's SplashScreenShower field.
 */
using UnityEngine;

public class SplashScreens : MonoBehaviour
{
}
