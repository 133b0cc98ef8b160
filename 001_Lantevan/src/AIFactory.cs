/*
 * Declares the class AIFactory, which has no members at all.
 */
using UnityEngine;

public class AIFactory
{
   
}
