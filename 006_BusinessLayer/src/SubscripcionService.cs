/*
 * Binds the inherited GenericService operations to Subscripcion by passing ISubscripcionRepository
 * to the base constructor. The repository and an IMapper are also held in private fields.
 */
using BusinessLayer.Generico;
using Domain;
using AutoMapper;
using DataLayer;

namespace BusinessLayer;

public class SubscripcionService : GenericService<Subscripcion>, ISubscripcionService
{
    private readonly ISubscripcionRepository _suscripcionRepository;
    private readonly IMapper _mapper;
    public SubscripcionService(ISubscripcionRepository suscripcionRepository,
        IMapper mapper) : base(suscripcionRepository)
    {
        _suscripcionRepository = suscripcionRepository;
        _mapper = mapper;
    }


}
