/*
 * Exercises Messenger.Default, whose registrations are keyed by message type, a token and an
 * optional context. One recipient registers three handlers, sends go out before and after
 * unregistering, and the collected strings show which handlers fired.
 */
using CymeLor.Extensions;
using System;
using System.Collections.Generic;
using Xunit;

namespace ProjectWPF.Tests
{
    /// <summary>
    /// In the database collection: a string sent without context reaches the view models, which
    /// reload from the database.
    /// </summary>
    [Collection("Database")]
    public class MessengerTests
    {
        [Fact]
        public void SendMatchesTypeAndContextAndUnregisterStopsDelivery()
        {
            var received = new List<string>();
            object recipient = new object(), context = new object();
            Messenger.Default.Register<string>(recipient, m => received.Add("plain " + m), "plain");
            Messenger.Default.Register<string>(recipient, m => received.Add("context " + m), "context", context);
            Messenger.Default.Register<int>(recipient, m => received.Add("int " + m), "int");

            // Both sends happen while all three handlers are registered.
            Messenger.Default.Send("a");
            Messenger.Default.Send("b", context);
            Messenger.Default.Unregister(recipient, "plain");
            Messenger.Default.Unregister(recipient, "context", context);
            Messenger.Default.Unregister(recipient, "int");
            // These sends follow unregistering, so they must reach no handler.
            Messenger.Default.Send("c");
            Messenger.Default.Send("d", context);

            // Only two entries are expected: "a" reaches only the handler registered without a
            // context, "b" reaches only the one with that context, the int handler never gets a
            // string, and "c" and "d" reach nothing.
            Assert.Equal(new[] { "plain a", "context b" }, received);
        }
    }
}
