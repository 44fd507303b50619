/*
 * Opens the settings' offer address with Process.Start and writes the outcome to the log, so a
 * failure to open it never reaches the caller.
 */
using System;
using System.Diagnostics;

namespace GenericSetup.Services
{
    public class OfferService
    {
        private readonly string _offerUrl;
        private readonly LogWriter _logWriter;

        public OfferService(string offerUrl, LogWriter logWriter)
        {
            _offerUrl = offerUrl;
            _logWriter = logWriter;
        }

        /// <summary>
        /// Opens the offer's address; a failure is logged, not thrown.
        /// </summary>
        public void ShowOfferUrl()
        {
            try
            {
                // The address is started as a process on its own, with no arguments; any exception
                // lands in the catch below.
                Process.Start(_offerUrl);
                _logWriter.Info($"ShowOfferUrl : {_offerUrl} has been shown.");
            }
            catch (Exception exception)
            {
                _logWriter.Error($"ShowOfferUrl : {_offerUrl} couldn't be shown. ({exception.Message})");
            }
        }
    }
}
