/*
 * Holds the shared server base address that API request paths are appended to.
 */
using UnityEngine;

public class StaticStrings
{

     public static string baseURL = "https://numbers-server.example/cp/api/";
}
