/*
 * Empty MonoBehaviour component with no fields or methods.
 */
using UnityEngine;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

public class WebPageWithScore : MonoBehaviour {
}
