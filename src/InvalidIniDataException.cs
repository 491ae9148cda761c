/*
 * An Exception subclass that only passes its message to the base.
 */
using System;

public class InvalidIniDataException : Exception {
	public InvalidIniDataException(string aMessage) : base(aMessage) {
	}
}
