/*
 * Decides whether a key plus modifiers may be used as a global hot key. Validate runs fixed checks
 * in order and returns the first failure: a key and a modifier must be present, and the key must
 * not itself be a modifier key. Next the binder is asked who already owns the binding, and then
 * per-modifier key lists reject combinations that clash with ordinary Windows input. The key lists
 * are built once per instance by field initializers from RangeTo and single values. The validator
 * disposes the binder when it is itself disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace DrabeTia.Client.Events.HotKeys
{
	/// <summary>
	/// After construction nothing here changes: the key lists are read-only arrays and the binder
	/// is only queried and, at the end, disposed. Validate's result therefore depends only on the
	/// binding passed in and on the owner the binder reports for it.
	/// </summary>
	public class HotKeyValidator : IDisposable
	{
		/// <summary>
		/// Lists every integer from the value of from to the value of to, both ends included, so it
		/// also yields values between the two that have no named Keys member. It is static because
		/// instance field initializers may only call static members. Example: RangeTo(Keys.D0,
		/// Keys.D9) yields the ten values 48 through 57.
		/// </summary>
		internal static IEnumerable<int> RangeTo(Keys from, Keys to)
		{
			// The count is to - from + 1. So from equal to to yields one value, and to below from
			// gives a negative count, which makes Enumerable.Range throw
			// ArgumentOutOfRangeException while the field initializers run.
			return System.Linq.Enumerable.Range((int)from, (int)to - (int)from + 1);
		}

		/// <summary>
		/// Asked for the current owner of a binding in Validate and disposed in Dispose, so its
		/// lifetime ends with this validator's.
		/// </summary>
		readonly IHotKeyBinder binder;
		/// <summary>
		/// Keys that may not be the main key of a binding; any match makes Validate return Invalid.
		/// The list mixes key codes such as ShiftKey, ControlKey, Menu and the two Windows keys
		/// with the Alt and Control modifier flag values. The comparison is plain equality on the
		/// whole Key value, and Any scans the array on each call.
		/// </summary>
		readonly IEnumerable<Keys> modifierKeys = new[]
		                                          {
		                                          	Keys.ShiftKey, Keys.ControlKey, Keys.LWin, Keys.RWin, Keys.Menu, Keys.Alt, Keys.ShiftKey, Keys.Control
		                                          };
		/// <summary>
		/// Keys that Shift alone may not modify. ToArray builds the list once, so Contains tests a
		/// fixed array instead of re-running the Concat chain on each call. RangeTo covers every
		/// integer from D0 to Z (the digits, the unnamed values between them and the letters),
		/// NumPad0 to NumPad9, OemSemicolon to OemBackslash, and Space to Home, which takes in
		/// PageUp, PageDown and End. The single values add editing, numpad operator, lock and
		/// control keys plus F10. Example: Shift+5 and Shift+PageDown both fall in the list.
		/// </summary>
		readonly IEnumerable<int> needNonShiftModifier = RangeTo(Keys.D0, Keys.Z).Concat(RangeTo(Keys.NumPad0, Keys.NumPad9)).Concat(RangeTo(Keys.OemSemicolon, Keys.OemBackslash)).Concat(RangeTo(Keys.Space, Keys.Home)).Concat(new[]
		                                                                                                                                                                                                                                          	{
		                                                                                                                                                                                                                                          		(int)Keys.Insert
		                                                                                                                                                                                                                                          	}).Concat(new[]
		                                                                                                                                                                                                                                          	          	{
		                                                                                                                                                                                                                                          	          		(int)Keys.Help
		                                                                                                                                                                                                                                          	          	}).Concat(new[]
		                                                                                                                                                                                                                                          	          	          	{
		                                                                                                                                                                                                                                          	          	          		(int)Keys.Multiply
		                                                                                                                                                                                                                                          	          	          	}).Concat(new[]
		                                                                                                                                                                                                                                          	          	          	          	{
		                                                                                                                                                                                                                                          	          	          	          		(int)Keys.Add
		                                                                                                                                                                                                                                          	          	          	          	}).Concat(new[]
		                                                                                                                                                                                                                                          	          	          	          	          	{
		                                                                                                                                                                                                                                          	          	          	          	          		(int)Keys.Subtract
		                                                                                                                                                                                                                                          	          	          	          	          	}).Concat(new[]
		                                                                                                                                                                                                                                          	          	          	          	          	          	{
		                                                                                                                                                                                                                                          	          	          	          	          	          		(int)Keys.Divide
		                                                                                                                                                                                                                                          	          	          	          	          	          	}).Concat(new[]
		                                                                                                                                                                                                                                          	          	          	          	          	          	{
		                                                                                                                                                                                                                                          	          	          	          	          	          		(int)Keys.Decimal
		                                                                                                                                                                                                                                          	          	          	          	          	          	}).Concat(new[]
		                                                                                                                                                                                                                                          	          	          	          	          	          	          	{
		                                                                                                                                                                                                                                          	          	          	          	          	          	          		(int)Keys.Enter
		                                                                                                                                                                                                                                          	          	          	          	          	          	          	}).Concat(new[]
		                                                                                                                                                                                                                                          	          	          	          	          	          	          	          	{
		                                                                                                                                                                                                                                          	          	          	          	          	          	          	          		(int)Keys.Escape
		                                                                                                                                                                                                                                          	          	          	          	          	          	          	          	}).Concat(new[]
		                                                                                                                                                                                                                                          	          	          	          	          	          	          	          	          	{
		                                                                                                                                                                                                                                          	          	          	          	          	          	          	          	          		(int)Keys.NumLock
		                                                                                                                                                                                                                                          	          	          	          	          	          	          	          	          	}).Concat(new[]
		                                                                                                                                                                                                                                          	          	          	          	          	          	          	          	          	          	{
		                                                                                                                                                                                                                                          	          	          	          	          	          	          	          	          	          		(int)Keys.Scroll
		                                                                                                                                                                                                                                          	          	          	          	          	          	          	          	          	          	}).Concat(new[]
		                                                                                                                                                                                                                                          	          	          	          	          	          	          	          	          	          	          	{
		                                                                                                                                                                                                                                          	          	          	          	          	          	          	          	          	          	          		(int)Keys.Pause
		                                                                                                                                                                                                                                          	          	          	          	          	          	          	          	          	          	          	}).Concat(new[]
		                                                                                                                                                                                                                                          	          	          	          	          	          	          	          	          	          	          	          	{
		                                                                                                                                                                                                                                          	          	          	          	          	          	          	          	          	          	          	          		(int)Keys.Delete
		                                                                                                                                                                                                                                          	          	          	          	          	          	          	          	          	          	          	          	}).Concat(new[]
		                                                                                                                                                                                                                                          	          	          	          	          	          	          	          	          	          	          	          	          	{
		                                                                                                                                                                                                                                          	          	          	          	          	          	          	          	          	          	          	          	          		(int)Keys.Tab
		                                                                                                                                                                                                                                          	          	          	          	          	          	          	          	          	          	          	          	          	}).Concat(new[]
		                                                                                                                                                                                                                                          	          	          	          	          	          	          	          	          	          	          	          	          	          	{
		                                                                                                                                                                                                                                          	          	          	          	          	          	          	          	          	          	          	          	          	          	          		(int)Keys.F10
		                                                                                                                                                                                                                                          	          	          	          	          	          	          	          	          	          	          	          	          	          	}).ToArray();
		/// <summary>
		/// Keys that Alt alone may not modify; Enumerable.Empty only seeds the Concat chain. Return
		/// and Enter are the same Keys value, so listing Return also covers Enter. Example: Alt+Tab
		/// and Alt+F4 match. Alt+F5 does not, and it also passes the Ctrl test that follows because
		/// its modifiers are not Control.
		/// </summary>
		readonly IEnumerable<int> needNonAltModifier = Enumerable.Empty<int>().Concat(new[]
		                                                                              	{
		                                                                              		(int)Keys.Tab
		                                                                              	}).Concat(new[]
		                                                                                          {
		                                                                                          	(int)Keys.F4
		                                                                                          }).Concat(new[]
		                                                                                                    {
		                                                                                                    	(int)Keys.Down
		                                                                                                    }).Concat(new[]
		                                                                                                              {
		                                                                                                              	(int)Keys.Space
		                                                                                                              }).Concat(new[]
		                                                                                                                        {
		                                                                                                                        	(int)Keys.OemMinus
		                                                                                                                        }).Concat(new[]
		                                                                                                                                  {
		                                                                                                                                  	(int)Keys.F6
		                                                                                                                                  }).Concat(new[]
		                                                                                                                                                      {
		                                                                                                                                                      	(int)Keys.Return
		                                                                                                                                                      }).ToArray();
		/// <summary>
		/// Keys that Ctrl alone may not modify. Tab and F4 appear here as well as in the Alt list,
		/// and Escape is also in the Shift list; each list is tested only under its own modifier,
		/// so the overlap is harmless. Example: Ctrl+C is rejected but Ctrl+Shift+C is not, because
		/// the Ctrl test needs Modifiers to equal Control exactly.
		/// </summary>
		readonly IEnumerable<int> needNonCtrlModifier = Enumerable.Empty<int>().Concat(new[]
		                                                                               	{
		                                                                               		(int)Keys.A
		                                                                               	}).Concat(new[]
		                                                                                          {
		                                                                                          	(int)Keys.C
		                                                                                          }).Concat(new[]
		                                                                                                    {
		                                                                                                    	(int)Keys.X
		                                                                                                    }).Concat(new[]
		                                                                                                              {
		                                                                                                              	(int)Keys.V
		                                                                                                              }).Concat(new[]
		                                                                                                                        {
		                                                                                                                        	(int)Keys.Z
		                                                                                                                        }).Concat(new[]
		                                                                                                                                  {
		                                                                                                                                  	(int)Keys.B
		                                                                                                                                  }).Concat(new[]
		                                                                                                                                            {
		                                                                                                                                            	(int)Keys.U
		                                                                                                                                            }).Concat(new[]
		                                                                                                                                                      {
		                                                                                                                                                      	(int)Keys.I
		                                                                                                                                                      }).Concat(new[]
		                                                                                                                                                                {
		                                                                                                                                                                	(int)Keys.Escape
		                                                                                                                                                                }).Concat(new[]
		                                                                                                                                                                          {
		                                                                                                                                                                          	(int)Keys.Tab
		                                                                                                                                                                          }).Concat(new[]
		                                                                                                                                                                                    {
		                                                                                                                                                                                    	(int)Keys.F4
		                                                                                                                                                                                    }).ToArray();

		/// <summary>
		/// Digit keys D0 to D9 on the main row, rejected whenever Alt and Control are both held,
		/// the pair Windows reports for AltGr. NumPad digits are not in this list, so
		/// Ctrl+Alt+NumPad5 passes this test.
		/// </summary>
		readonly IEnumerable<int> needNonAltGrModifier = RangeTo(Keys.D0, Keys.D9).ToArray();

		/// <summary>
		/// No null check is made here. A null binder makes Validate throw once a binding passes the
		/// first three checks, while Dispose tolerates it.
		/// </summary>
		public HotKeyValidator(IHotKeyBinder binder)
		{
			this.binder = binder;
		}

		/// <summary>
		/// The first failing check decides the result: missing key, missing modifier, a modifier
		/// key as the main key, then ownership, then the four combination lists. Ownership is asked
		/// before the lists, so a binding already registered reports its owner even when it is also
		/// a rejected combination. For example, Shift+A held by this application returns
		/// RegisteredInThisApplication, which the validation rule accepts unless another control
		/// holds it.
		/// </summary>
		public HotKeyValidity Validate(HotKeyBinding hotKeyBinding)
		{
			//Needs a key assigned
			if((int)hotKeyBinding.Key == (int)Keys.None) return HotKeyValidity.Invalid;

			//Needs a modifier - otherwise things like auto-repeat ctrl+arrow keys or shift to select text don't work
			if((int)hotKeyBinding.Modifiers == (int)Keys.None) return HotKeyValidity.Invalid;

			//Only auto-modifier keys (shift, ctrl, alt, alt-gr) not allowed as the main single key
			if(modifierKeys.Any(keys => keys.Equals(hotKeyBinding.Key))) return HotKeyValidity.Invalid;

			//Check for combinations of modifier and key so can disable certain assignments as otherwise would interfere
			//with normal Windows behaviour

			HotKeyOwner owner = binder.GetHotKeyOwner(hotKeyBinding);

			// Any owner value other than these two falls through to the combination checks below.
			if(owner == HotKeyOwner.ThisApplication) return HotKeyValidity.RegisteredInThisApplication;

			if(owner == HotKeyOwner.AnotherApplication) return HotKeyValidity.RegisteredInAnotherApplication;

			// Needs Modifiers to be exactly Shift, so adding any other modifier skips this list.
			// Example: Shift+F10 is InvalidCombination, while Ctrl+Shift+F10 carries on to the
			// next tests.
			if(hotKeyBinding.Modifiers == KeyModifiers.Shift && needNonShiftModifier.Contains((int)hotKeyBinding.Key)) return HotKeyValidity.InvalidCombination;

			// Unlike the other three tests, this one reads the Alt and Control properties instead
			// of comparing Modifiers for equality, so it also catches Ctrl+Alt+Shift with a digit.
			// Example: Ctrl+Alt+7 and Ctrl+Alt+Shift+7 are both InvalidCombination, while
			// Ctrl+Alt+Q is not.
			if(hotKeyBinding.Alt && hotKeyBinding.Control && needNonAltGrModifier.Contains((int)hotKeyBinding.Key)) return HotKeyValidity.InvalidCombination;

			// Exact match on Alt alone. Example: Alt+Space is rejected and Alt+Shift+Space is not.
			// Space is also in the Shift list, so Shift+Space was already rejected above.
			if(hotKeyBinding.Modifiers == KeyModifiers.Alt && needNonAltModifier.Contains((int)hotKeyBinding.Key)) return HotKeyValidity.InvalidCombination;

			// Exact match on Control alone; Ctrl+Escape and Ctrl+Tab land here.
			if(hotKeyBinding.Modifiers == KeyModifiers.Control && needNonCtrlModifier.Contains((int)hotKeyBinding.Key)) return HotKeyValidity.InvalidCombination;

			// Reached only when a key and a modifier are present, the key is not a modifier key,
			// the owner was neither this application nor another one, and no list matched under
			// its exact modifier.
			return HotKeyValidity.Valid;
		}

#region Dispose pattern

		/// <summary>
		/// No finalizer is declared, so the binder is released only when a caller calls Dispose.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
		}

		/// <summary>
		/// disposing is always true, since Dispose() is its only caller.
		/// </summary>
		void Dispose(bool disposing)
		{
			if(disposing)
			{
				// The null check covers a validator built with a null binder.
				if(binder != null) binder.Dispose();
			}
		}

#endregion
	}
}
