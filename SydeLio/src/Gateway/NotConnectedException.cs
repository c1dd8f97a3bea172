/*
 * Stored as a response's Error when HttpGateway finds the device offline.
 */
using System;

namespace SydeLio.Gateway
{
    public class NotConnectedException : Exception
    {
    }
}
