/*
 * Round-trips the service message classes through XmlSerializer. It checks that both the values
 * and the concrete derived types survive.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Core.PersonsService;
using Xunit;

namespace Core.Tests
{
    public class ServiceMessageTests
    {
        /// <summary>
        /// Serializes to a string and reads it back with the same serializer; extraTypes names
        /// derived classes that the serializer cannot find from T alone.
        /// </summary>
        private static T RoundTrip<T>(T message, params Type[] extraTypes)
        {
            var serializer = new XmlSerializer(typeof(T), extraTypes);
            var writer = new StringWriter();
            serializer.Serialize(writer, message);
            return (T)serializer.Deserialize(new StringReader(writer.ToString()));
        }

        [Fact]
        public void MessagesRoundTripThroughXmlSerializer()
        {
            var date = new DateTime(2027, 6, 14, 9, 30, 0);
            // XmlSerializer writes each value-type member only when its Specified flag is true, so
            // the flags are set.
            Basket basket = RoundTrip(new Basket { Amount = 12.5m, AmountSpecified = true, Currency = "EUR", Date = date, DateSpecified = true, Participant = "Ann Smith" });
            Assert.Equal(new object[] { 12.5m, "EUR", date, "Ann Smith" }, new object[] { basket.Amount, basket.Currency, basket.Date, basket.Participant });

            // The XmlInclude attributes on BasketItem let a base-typed serializer write and
            // restore the derived type.
            var hotel = Assert.IsType<BasketItemHotel>(RoundTrip<BasketItem>(new BasketItemHotel { City = "Oslo", CheckIn = date, CheckInSpecified = true }));
            Assert.Equal("Oslo", hotel.City);
            Assert.Equal(date, hotel.CheckIn);
            var workshop = Assert.IsType<BasketItemWorkshop>(RoundTrip<BasketItem>(new BasketItemWorkshop { Code = "W1", Quantity = 2, QuantitySpecified = true }));
            Assert.Equal(2, workshop.Quantity);

            // Both item types are passed so that Result keeps its concrete type.
            CommunicationObject reply = RoundTrip(
                new CommunicationObject { ErrorCode = ReturnCodesCodes.NoError, ErrorCodeSpecified = true, Token = 42, TokenSpecified = true, Result = new BasketItemWorkshop { Code = "W2" } },
                typeof(BasketItemHotel), typeof(BasketItemWorkshop));
            Assert.Equal(42, reply.Token);
            Assert.Equal("W2", Assert.IsType<BasketItemWorkshop>(reply.Result).Code);
        }
    }
}
