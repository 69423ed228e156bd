partial class BlackMarket
{
/// <summary>
/// Vcd is the first value, so it is what an unassigned enm_Products field holds.
/// </summary>
public enum enm_Products { Vcd, cigarette, cosmetic, beer, cellPhone, girl, jujube, toy, gun,
car,book,glasses,house,Tv,motorBike,food}

public enum enm_Events {beatedByCityGuard,//被巡警打了
pickupMoney,//捡到钱
carRise,//德国汽车涨价
smashed_Flowerpot,//被花瓶砸到
airPollute,//吸入了铅尘
cheated,//被骗了
robed,//被抢劫
 false_Charge,//遇到了非法收费
 rumored,//被人造谣中伤
 helpCarline,//帮助车祸中人
 largessProduct,//派发宣传品
 /// <summary>
 /// RandomEvent's constructor binds every Up/Down event here, and also carRise, to one product;
 /// loanInc and the other events above stay unbound.
 /// </summary>
 VcdUp, VCDdown, cigaretteUP, cigaretteDown,
 cosmeticUP, cosmeticDown, beerUp, beerDown, cellphoneUp,
 cellphoneDown, girlUp, girlDown, jujubeUp, jujubeDown,
 toyUp, toyDown,gunUp,gunDown,bookUp, 
 bookDown, glassesUp, glassesDown, houseUp,
 TvUp, TVDown, motorUp, motorDown, foodUp, 
 foodDown,loanInc};//利息增加
}
