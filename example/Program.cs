/*
 * Runs one day's stock count for a device's outlet: it looks up the outlet and takes the first
 * article not yet counted today. It records a stock of 7,5 split over two use-by lots and saves
 * the count with the device's employee. It then prints a barcode label and logs a loss of one.
 */
using System;
using System.Globalization;
using Common.Resources.Common;
using Common.Resources.Objects;
using Common.Resources.Managers;

// An outlet's tablet counting its first article of the day, as in db/example.sql.
CultureInfo.CurrentCulture = new CultureInfo("fr-BE");
string device = "tablette-gare";
string outlet = DeviceMappingManager.getPOSIDForDevice(device);
Console.WriteLine("Device " + device + " is at outlet " + outlet);

ArticleCmd article = ArticleCmdManager.GetFirstArticleForPOSWithoutStock(outlet);
// The outlet is "" for an unknown device; null here ends the run before anything is written.
if (article == null)
{
    Console.WriteLine("Every article of the outlet is counted today.");
    return;
}
Console.WriteLine("First article not counted today: " + article.GetLibelle() + " (minimum stock " + article.GetStockMin() + ")");

HISTORY_ArticleCmd history = new HISTORY_ArticleCmd(article.GetDBID(), DateTime.Today);
article.SetHISTORY_ArticleCmd(history);
history.SetnombreStock(7.5);
history.UpdateDLCDate(DateTime.Today.AddDays(2), 4, "");
history.UpdateDLCDate(DateTime.Today.AddDays(5), 3.5, "");
// The two lots, 4 and 3,5, add up to the stock of 7,5.
Console.WriteLine("Stock 7,5 in two use-by lots, complete: " + article.isDLCStockComplete());

Console.WriteLine("Quantity to order: " + article.CalculateACommanderForStockV3(0));
article.CompleteHistory(article, DeviceMappingManager.getEmployeeIDForDevice(device), DateTime.Today, DateTime.Now, 0, false, true, outlet, device);
Console.WriteLine("Count saved: " + article.SaveHistory() + " -> " + ArticleCmdManager.GetARticleCmdForID(int.Parse(article.GetDBID())));

// The barcode is the reference's CRC-32 written as decimal digits.
article.setCodeBarre(GenerateBarCode.getBarCodeCRC32(article.getRefererence()));
Console.WriteLine("Barcode label " + article.getCodeBarre() + " printed: " + article.PrintBarCode(device));

Console.WriteLine("Loss of 1 saved: " + new HISTORY_PertesArticles(article, outlet, DateTime.Today, device, 1, "tombé par terre").FnSaveToDB());
