using System;
using DBLayer;
using Xunit;

namespace Tests.Part056
{
    public class RestrictionTests
    {
        [Fact]
        public void RestrictWithViewLimit_GivesTheVisibleCarThePeriodClampedToTheViewWindow()
        {
            // no view start set: the window opens on 2010-01-01
            var restrictions = new UserRestrictions(new DBCar { ID = 7, UID = Guid.NewGuid(), Name = "Truck" });

            var result = restrictions.RestrictWithViewLimit(new ViewPeriod(new DateTime(2009, 12, 1), new DateTime(2010, 2, 1)), 7);

            Assert.True(result.Allowed);
            Assert.Equal(new DateTime(2010, 1, 1), result.Period.StartDate);
            Assert.Equal(new DateTime(2010, 2, 1), result.Period.EndDate);
        }
    }
}
