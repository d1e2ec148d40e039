/*
 * Exercises the IXTALIA clients through reflection and through their synchronous and asynchronous
 * READ calls. All tests in the class share one PelServerFixture instance. Each name in
 * PelServerFixture.Services becomes a theory case that builds the client type by name, checks its
 * default Url, and reads one known key and one unknown key. Two facts use PELTT and PELLIST to
 * check that READAsync reports its value, its user state or its error through READCompleted.
 */
using System;
using System.Reflection;
using System.Threading;
using Xunit;

namespace Tests
{
    public class IxtaliaTests : IClassFixture<PelServerFixture>
    {
        /// <summary>
        /// Copies the fixture's static list into theory data, so each service runs and is reported
        /// as a separate case.
        /// </summary>
        public static TheoryData<string> Services()
        {
            var data = new TheoryData<string>();
            foreach (string s in PelServerFixture.Services)
            {
                data.Add(s);
            }
            return data;
        }

        [Theory]
        [MemberData(nameof(Services))]
        public void ReadOfEachServiceAnswersTheValueOfItsRecord(string service)
        {
            // The type is looked up by the namespace prefix plus the service name in the assembly
            // that holds PELLIST; an unknown name gives null, and the next line then throws.
            Type type = typeof(IXTALIA.pel_list.PELLIST).Assembly.GetType("IXTALIA." + service);
            object client = Activator.CreateInstance(type);
            string name = type.Name;

            Assert.StartsWith("http://localhost:9003", (string)type.GetProperty("Url").GetValue(client));
            Assert.Equal("value of " + name, type.GetMethod("READ").Invoke(client, new object[] { "k" }));
            Assert.Equal("", type.GetMethod("READ").Invoke(client, new object[] { "no such key" }));
        }

        [Fact]
        public void ReadAsyncRaisesReadCompletedWithTheValue()
        {
            var client = new IXTALIA.pel_status.PELTT();
            IXTALIA.pel_status.READCompletedEventArgs result = null;
            var done = new ManualResetEvent(false);
            client.READCompleted += (sender, e) => { result = e; done.Set(); };

            client.READAsync("k", "state");

            // Waits at most 30 seconds; on a timeout WaitOne returns false, so the test fails
            // instead of hanging.
            Assert.True(done.WaitOne(30000));
            Assert.Null(result.Error);
            Assert.Equal("state", result.UserState);
            Assert.Equal("value of PELTT", result.Result);
        }

        [Fact]
        public void FailedReadAsyncGivesAnErrorAndResultThrows()
        {
            // The Url is replaced, so the call goes to localhost port 1 instead of the test
            // server.
            var client = new IXTALIA.pel_list.PELLIST { Url = "http://localhost:1/" };
            IXTALIA.pel_list.READCompletedEventArgs result = null;
            var done = new ManualResetEvent(false);
            client.READCompleted += (sender, e) => { result = e; done.Set(); };

            client.READAsync("k");

            Assert.True(done.WaitOne(30000));
            Assert.NotNull(result.Error);
            // Reading Result after a failed call throws, and the test expects the error to come
            // wrapped in a TargetInvocationException.
            Assert.Throws<TargetInvocationException>(() => result.Result);
        }
    }
}
