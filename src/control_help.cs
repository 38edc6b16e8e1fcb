/*
 * Declares one event for others to subscribe to; nothing else.
 */
using System;

public class control_help
{
    public event Action button_k;
}
