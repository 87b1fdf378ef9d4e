/*
 * A StackHandler with no members of its own, so it inherits all of its behavior.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Stack : StackHandler
{
}
