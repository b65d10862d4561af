/*
 * Tests the pin map of the default MB20 and MB30 module configs. It covers conflict handling with
 * permit and undo, the refusals a pin gives when its mode is set directly, value equality of
 * pinout configs, and which pins each board lets a user assign.
 */
using System;
using System.Linq;
using Sellezo.SerialStarSdk;
using Sellezo.SerialStarSdk.Config;
using Sellezo.SerialStarSdk.Config.Pinout;
using Xunit;

namespace Sellezo.Tests.Sdk
{
    public class PinoutTests
    {
        [Fact]
        public void ReassignSingleLineFunctionThenUndo()
        {
            var cfg = ModuleConfig.Default_TelvaNix868_30;
            var pinout = cfg.PinoutConfig;
            var changes = 0;
            pinout.PinoutChanged += (s, e) => changes++;
            var pins = pinout.Pins;

            // The conflict names pin 2 as the victim. Undo later shows that pin 2 held UART TX in
            // this default.
            var conflict = pinout.CheckConflict(pins[4], PinMode.UartTx);
            Assert.Same(pins[2], conflict.Victim);
            conflict.Permit();
            Assert.Equal(PinMode.Disabled, pins[2].PinMode);
            Assert.Equal((int)PinMode.UartTx, cfg.Items["L2"].ParamValue);
            // Permit changed two pins, and PinoutChanged fired twice.
            Assert.Equal(2, changes);

            // Undo restores both pins and leaves the config no longer Dirty.
            conflict.Undo();
            Assert.Equal(PinMode.DigitalInput, pins[4].PinMode);
            Assert.Equal(PinMode.UartTx, pins[2].PinMode);
            Assert.False(cfg.Dirty);

            // A mode that no other pin holds still returns a conflict object, but its Victim is
            // null.
            Assert.Null(pinout.CheckConflict(pins[4], PinMode.DigitalOutputHight).Victim);
        }

        [Fact]
        public void SingleLineAndUnavailablePinsAreRefused()
        {
            var pins = ModuleConfig.Default_TelvaNix868_30.PinoutConfig.Pins;
            // Setting the mode directly refuses a single-line function that another pin holds.
            // LineMode carries the display text.
            var e = Assert.Throws<SingleLineConstraintException>(() => pins[4].PinMode = PinMode.UartTx);
            Assert.Equal("UART TX", e.LineMode);
            Assert.Throws<NotSupportedException>(() => pins[8].PinMode = PinMode.Disabled);
            // B2 (pin 16) has no ADC in its range.
            Assert.Throws<ArgumentOutOfRangeException>(() => pins[16].PinMode = PinMode.ADC);
        }

        [Fact]
        public void EqualityOperatorsAndHashFollowEquals()
        {
            Pin noPin = null;
            PinoutConfig noPinout = null;
            Assert.True(noPin == null);
            Assert.False(noPinout != null);

            var first = (PinoutConfig)ModuleConfig.Default_TelvaNix868_30.PinoutConfig;
            var second = (PinoutConfig)ModuleConfig.Default_TelvaNix868_30.PinoutConfig;
            // The == operator compares by value, so two configs read separately are equal and hash
            // alike, and the HashSet finds the second.
            Assert.True(first == second);
            Assert.Contains(second, new System.Collections.Generic.HashSet<PinoutConfig> { first });
        }

        [Fact]
        public void Pin15IsAssignableOnlyOnMb30()
        {
            var mb20 = ModuleConfig.Default_TelvaNix868_20.PinoutConfig;
            var mb30 = ModuleConfig.Default_TelvaNix868_30.PinoutConfig;
            // MB20 still lists 36 pins. Pin 15 is present but NotAvailable, so AssignablePins
            // leaves it out.
            Assert.Equal(36, mb20.Pins.Count);
            Assert.Equal(PinMode.NotAvailable, mb20.Pins[15].PinMode);
            Assert.DoesNotContain(mb20.AssignablePins, x => x.PinNumber == 15);
            Assert.Contains(mb30.AssignablePins, x => x.PinNumber == 15);
            Assert.Throws<NotSupportedException>(() => mb20.Pins[15].PinMode = PinMode.Disabled);
            // On MB30, pin 15 is among the 25 assignable pins.
            Assert.Equal(25, mb30.AssignablePins.Count());
        }
    }
}
