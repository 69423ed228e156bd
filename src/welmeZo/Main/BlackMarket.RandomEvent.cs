/*
 * Represents one random event and, for price events, the product it concerns, and also keeps the
 * static catalogue of every enm_Events value. The constructor maps the event to its product once,
 * and BindProduct and isBindToProduct_Str read that mapping. isBindToProduct_Str compares against
 * the display name from BlackMarket.enm_Products_To_String. Events builds its list on the first
 * read and afterwards returns that same shared instance.
 */
using System.Collections.Generic;
partial class BlackMarket
{
    /// <summary>
    /// 这个类包括了 BlackMarket要用到的 随机事件和产品之间的关系
    /// </summary>
    public class RandomEvent
    {
        /// <summary>
        /// Stays at the enum default, Vcd, for every event that the constructor does not map.
        /// </summary>
        private enm_Products _pro;
        /// <summary>
        /// The event passed to the constructor; no shown code changes it afterwards.
        /// </summary>
        private enm_Events _event;
        /// <summary>
        /// 这个列表中装的是 随机事件的定义
        /// </summary>
        private static List<enm_Events> _eventsList;
        /// <summary>
        /// 构造一个事件，
        /// 如果这个事件和产品有关, 这会在类中实现它们的绑定
        /// </summary>
        public RandomEvent(enm_Events evt)
        {
            _event = evt;
            // Every Up/Down pair is mapped, but car has only carRise and house only houseUp.
            // Events such as robed or loanInc match no branch, so _pro keeps its default.
            if (evt == enm_Events.carRise) _pro = enm_Products.car;
            else if (evt == enm_Events.beerDown || evt == enm_Events.beerUp) _pro = enm_Products.beer;
            else if (evt == enm_Events.bookDown || evt == enm_Events.bookUp) _pro = enm_Products.book;
            else if (evt == enm_Events.cellphoneDown || evt == enm_Events.cellphoneUp) _pro = enm_Products.cellPhone;
            else if (evt == enm_Events.cigaretteDown || evt == enm_Events.cigaretteUP) _pro = enm_Products.cigarette;
            else if (evt == enm_Events.cosmeticDown || evt == enm_Events.cosmeticUP) _pro = enm_Products.cosmetic;
            else if (evt == enm_Events.girlDown || evt == enm_Events.girlUp) _pro = enm_Products.girl;
            else if (evt == enm_Events.gunDown || evt == enm_Events.gunUp) _pro = enm_Products.gun;
            else if (evt == enm_Events.toyDown || evt == enm_Events.toyUp) _pro = enm_Products.toy;
            else if (evt == enm_Events.VCDdown || evt == enm_Events.VcdUp) _pro = enm_Products.Vcd;
            else if (evt == enm_Events.glassesDown || evt == enm_Events.glassesUp) _pro = enm_Products.glasses;
            else if (evt == enm_Events.houseUp) _pro = enm_Products.house;
            else if (evt == enm_Events.TVDown || evt == enm_Events.TvUp) _pro = enm_Products.Tv;
            else if (evt == enm_Events.motorDown || evt == enm_Events.motorUp) _pro = enm_Products.motorBike;
            else if (evt == enm_Events.foodDown || evt == enm_Events.foodUp) _pro = enm_Products.food;
            else if (evt == enm_Events.jujubeDown || evt == enm_Events.jujubeUp) _pro = enm_Products.jujube;
        }
        /// <summary>
        /// 如果这个随机事件没有绑定 产品，返回VCD
        /// </summary>
        public enm_Products BindProduct
        {
            get { return _pro; }
        }
        /// <summary>
        /// 测试此事件是否绑定到某产品
        /// </summary>
        public bool isBindToProduct_Str(string sPro)
        {
            // Because unbound events report Vcd, they also match Vcd's display name here. sPro
            // must be the exact display string, such as one returned by enm_Products_To_String.
            if (enm_Products_To_String(BindProduct) == sPro) return true;
            return false;
        }
        /// <summary>
        /// 返回随机事件的定义
        /// </summary>
        public static IList<enm_Events> Events
        {
            get
            {
                // Built only on the first read; later reads return this same list, so an item a
                // caller adds or removes changes the list for every later caller.
                if (_eventsList == null)
                {
                    _eventsList = new List<enm_Events>();
                    // Holds each of the 41 enm_Events values exactly once, in an order that
                    // differs from the declaration, so a position in this list is not the enum's
                    // numeric value.
                    _eventsList.Add(enm_Events.beatedByCityGuard);
                    _eventsList.Add(enm_Events.airPollute);
                    _eventsList.Add(enm_Events.beerDown);
                    _eventsList.Add(enm_Events.beerUp);
                    _eventsList.Add(enm_Events.bookDown);
                    _eventsList.Add(enm_Events.bookUp);
                    _eventsList.Add(enm_Events.carRise);
                    _eventsList.Add(enm_Events.cellphoneDown);
                    _eventsList.Add(enm_Events.cellphoneUp);
                    _eventsList.Add(enm_Events.cheated);
                    _eventsList.Add(enm_Events.cigaretteDown);
                    _eventsList.Add(enm_Events.cigaretteUP);
                    _eventsList.Add(enm_Events.cosmeticDown);
                    _eventsList.Add(enm_Events.cosmeticUP);
                    _eventsList.Add(enm_Events.false_Charge);
                    _eventsList.Add(enm_Events.foodDown);
                    _eventsList.Add(enm_Events.foodUp);
                    _eventsList.Add(enm_Events.girlDown);
                    _eventsList.Add(enm_Events.girlUp);
                    _eventsList.Add(enm_Events.glassesDown);
                    _eventsList.Add(enm_Events.glassesUp);
                    _eventsList.Add(enm_Events.gunDown);
                    _eventsList.Add(enm_Events.gunUp);
                    _eventsList.Add(enm_Events.helpCarline);
                    _eventsList.Add(enm_Events.houseUp);
                    _eventsList.Add(enm_Events.jujubeUp);
                    _eventsList.Add(enm_Events.jujubeDown);
                    _eventsList.Add(enm_Events.largessProduct);
                    _eventsList.Add(enm_Events.loanInc);
                    _eventsList.Add(enm_Events.motorDown);
                    _eventsList.Add(enm_Events.motorUp);
                    _eventsList.Add(enm_Events.pickupMoney);
                    _eventsList.Add(enm_Events.robed);
                    _eventsList.Add(enm_Events.rumored);
                    _eventsList.Add(enm_Events.smashed_Flowerpot);
                    _eventsList.Add(enm_Events.toyDown);
                    _eventsList.Add(enm_Events.toyUp);
                    _eventsList.Add(enm_Events.TvUp);
                    _eventsList.Add(enm_Events.TVDown);
                    _eventsList.Add(enm_Events.VCDdown);
                    _eventsList.Add(enm_Events.VcdUp);
                }
                return _eventsList;
            }
        }
    }
}
