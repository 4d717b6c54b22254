// 009 ServiceQueue: after a new login the queued elements are copied into the new database tasks
// and meters first (J1, J27), and the queue hands elements out in order, each under its own id.
using System.Collections.Generic;
using System.Linq;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils.ServiceQueue;
using Xunit;

namespace LORROTEC.Suite.Tests
{
    [Collection(FormsCollection.Name)]
    public class ServiceQueueTests
    {
        public ServiceQueueTests() => TestPlatform.Init();

        private static QueueElement Queued(object element, int id)
        {
            var q = new QueueElement(element);
            q.ID_OBJECT = id;
            return q;
        }

        [Fact]
        public void Tasks_and_meters_are_copied_first_then_the_rest_by_id()
        {
            var sorted = ServiceQueue.SortTempQueueTask(new[]
            {
                Queued(new OpTask(), 5), Queued(new OpLocation(), 2), Queued(new OpMeter(), 7), Queued(new OpLocation(), 1),
            }.ToList());
            Assert.Equal(new long[] { 5, 7, 1, 2 }, sorted.Select(q => q.ID_OBJECT));
        }

        [Fact]
        public void A_new_element_never_takes_the_id_of_one_still_waiting()
        {
            while (ServiceQueue.GetFirstElement(true, false) != null) { }
            for (int i = 0; i < 3; i++)
            {
                ServiceQueue.Add(new QueueElement(new OpTask()), true, false);
            }
            ServiceQueue.GetFirstElement(true, false);                      // the first one is sent
            ServiceQueue.Add(new QueueElement(new OpTask()), true, false);

            var waiting = new List<long>();
            for (QueueElement q; (q = ServiceQueue.GetFirstElement(true, false)) != null;)
            {
                waiting.Add(q.ID_OBJECT);
            }
            Assert.Equal(3, waiting.Distinct().Count());
        }
    }
}
