/*
 * Holds one resource ID constant; the static constructor has Android refresh resource ID values.
 */
using System;

namespace Common.Resources.Common
{
	public class Array
	{
		public const int triggers_array = 2131034112;
		
		static Array() {
			Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		private Array() {
		}
	}
}
