using System;
using Dal;
using EntityModel;

namespace DalExample
{
    /// <summary>
    /// Stores a card holder and a card for them through the Dal helpers, then prints the card view
    /// list. Usage: DalExample.exe [holder name]
    /// </summary>
    internal static class Program
    {
        private static void Main(string[] args)
        {
            var holder = new CardUserInfo { CardUserName = args.Length > 0 ? args[0] : "Li Lei", PhoneNumber = "555-0100" };
            new CardUserInfoHelper().Insert(holder);
            int cardId = int.Parse(new DBUtilsHelper().GetMaxId("CardId", "cardinfos").Id);
            new CardInfoHelper().Insert(new CardInfo { CardId = cardId, CardUserId = holder.Id, CardTypeId = 1, CardStatus = 1, DoorId = "1,3" });

            Console.WriteLine("CardId\tHolder\tStatus\tDoors");
            foreach (var card in new CardViewExHelper().GetCardAllList())
                Console.WriteLine($"{card.CardId}\t{card.CardUserName}\t{card.CardStatus}\t{card.DoorId}");
        }
    }
}
