namespace FENVOZO.Lib.SingleSignOn {
    /// <summary>
    /// Where the service key comes from: a local key file (Static) or a session that
    /// SecurityContext.InitializeKey generates (Dynamic).
    /// </summary>
    public enum WebServiceSecurityMode {
        Static,
        Dynamic
    }
}
